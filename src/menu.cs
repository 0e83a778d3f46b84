using UnityEngine;

public class menu : MonoBehaviour
{
	/// <summary>
	/// True while the main menu's level select shows. Nothing here opens one, so it stays false.
	/// </summary>
	public static bool level_bool;
}
