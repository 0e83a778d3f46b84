using UnityEngine;

public class downfall : MonoBehaviour
{
	public static bool coin_sound;

	public static bool feul_sound;

	/// <summary>
	/// How far the car is from its start along x.
	/// </summary>
	public static float totalX;

	/// <summary>
	/// The x distance from the car's start to the finish line.
	/// </summary>
	public static float totaldistance;

	public Transform finishline;

	private float startX;

	private void Start()
	{
		// Statics persist across scene loads, so they are reset here.
		downfall.coin_sound = false;
		downfall.feul_sound = false;
		this.startX = base.transform.position.x;
		downfall.totalX = 0f;
		downfall.totaldistance = this.finishline.position.x - this.startX;
	}

	private void Update()
	{
		downfall.totalX = base.transform.position.x - this.startX;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "coin")
		{
			downfall.coin_sound = true;
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.tag == "feul")
		{
			// A fuel tank fills the timer back to its 15 seconds.
			downfall.feul_sound = true;
			V2DInputController.timer_feul = 15f;
			other.gameObject.SetActive(false);
		}
	}
}
