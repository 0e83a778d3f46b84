using UnityEngine;

public class AngarCamera : MonoBehaviour
{
	/// <summary>
	/// Set once a level, so V2DInputController plays the engine start sound once and clears it.
	/// </summary>
	public static bool once_start_bool;

	private void Start()
	{
		AngarCamera.once_start_bool = true;
	}
}
