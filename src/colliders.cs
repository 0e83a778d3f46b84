using UnityEngine;

public class colliders : MonoBehaviour
{
	/// <summary>
	/// Set when the driver's head hits the ground: V2DInputController plays the crash sound.
	/// </summary>
	public static bool gameoverbool1;

	/// <summary>
	/// Set with gameoverbool1: the fuel gauge stops.
	/// </summary>
	public static bool order_bool;

	private void Start()
	{
		colliders.gameoverbool1 = false;
		colliders.order_bool = false;
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "mountain")
		{
			colliders.gameoverbool1 = true;
			colliders.order_bool = true;
			base.Invoke("gameover", 1f);
		}
	}

	private void gameover()
	{
		V2DInputController.finish_gameover_bool = true;
	}
}
