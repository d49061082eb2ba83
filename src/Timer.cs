using UnityEngine;

public class Timer : MonoBehaviour {
	private float duration;		//Seconds the level allows
	private float elapsed;		//Game seconds spent
	private bool running;

	public void SetTimeDuration(float time)
	{
		duration = time;
	}

	public void Start()
	{
		elapsed = 0;
		running = true;
	}

	public void pause()
	{
		running = false;
	}

	void Update () {
		if (!running)
			return;
		elapsed += Time.deltaTime;
		PlayerPrefs.SetInt("Seconds", Mathf.FloorToInt(elapsed));
		if (elapsed >= duration)    // Time is up: the mission failed
		{
			running = false;
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
		}
	}
}
