// Stand-in for the Unity engine's physics and particles: there is no simulation; a rigidbody only
// keeps the spin that torque gives it, and the example says what touches what.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;

		public void AddTorque(Vector3 torque)
		{
			this.angularVelocity += torque * Time.deltaTime;
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}
	}

	public class Collider : Component
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
