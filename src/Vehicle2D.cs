using UnityEngine;

public class Vehicle2D : MonoBehaviour
{
	public Rigidbody backwheel;

	public Rigidbody frontwheel;

	private float torque;

	private float tilt;

	private bool brake;

	public void SetTorque(float torque)
	{
		this.torque = torque;
	}

	public void SetTilt(float tilt)
	{
		this.tilt = tilt;
	}

	public void StepOnBrake()
	{
		this.brake = true;
	}

	public void ReleaseWheels()
	{
		this.brake = false;
	}

	private void FixedUpdate()
	{
		// While the brake is on, the wheels are held still and the torque is not applied.
		if (this.brake)
		{
			this.backwheel.angularVelocity = Vector3.zero;
			this.frontwheel.angularVelocity = Vector3.zero;
		}
		else
		{
			this.backwheel.AddTorque(new Vector3(0f, 0f, this.torque));
			this.frontwheel.AddTorque(new Vector3(0f, 0f, this.torque));
		}
		base.rigidbody.AddTorque(new Vector3(0f, 0f, this.tilt));
	}
}
