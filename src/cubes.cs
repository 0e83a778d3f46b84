/*
 * Prints the name of whatever collides with this object.
 */
using UnityEngine;

public class cubes : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
		print(collision.transform.name);
	}
}
