using UnityEngine;

public class finish : MonoBehaviour
{
	public static bool finishbool;

	private void Start()
	{
		finish.finishbool = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			finish.finishbool = true;
			// The finish screen shows a second later, so V2DInputController's OnGUI still sees
			// finishbool while the run is on.
			base.Invoke("finished", 1f);
		}
	}

	private void finished()
	{
		V2DInputController.finish_gameover_bool = true;
	}
}
