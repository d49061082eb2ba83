using UnityEngine;

public class Rotation : MonoBehaviour {
	private bool paused;	//Property to check if rotation is paused

	void Update () {
		// A degree per frame, unscaled by timeScale, so only this flag stops it.
		if (!paused)
			transform.Rotate(0, 1f, 0);
	}

	public void Pause(bool pause)
	{
		paused = pause;
	}
}
