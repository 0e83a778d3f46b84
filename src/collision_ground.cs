/*
 * Shows the effect object while this body touches anything tagged mountain and hides it on
 * leaving. The static main_effect mirrors that state, and Start clears it because statics outlive
 * scene loads.
 */
using UnityEngine;

public class collision_ground : MonoBehaviour
{
	public GameObject effect;

	private GameObject fronteffect;

	private GameObject backeffect;

	public static float groundsurface;

	public static bool main_effect = false;

	private void Start()
	{
		collision_ground.main_effect = false;
	}

	private void Update()
	{
	}

	private void OnCollisionStay(Collision col)
	{
		if (col.gameObject.tag == "mountain")
		{
			this.effect.SetActive(true);
			collision_ground.main_effect = true;
		}
	}

	private void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "mountain")
		{
			this.effect.SetActive(false);
			collision_ground.main_effect = false;
		}
	}
}
