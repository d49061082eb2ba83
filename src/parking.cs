using UnityEngine;

public class parking : MonoBehaviour {
	public System.Action<int, int> setinfo;	//Tells the completed and the next objective
	public Transform[] objectives;			//The level's objectives in order
	private int reached;					//Objectives reached so far

	void Update () {
		if (reached == objectives.Length || Vector3.Distance(transform.position, objectives[reached].position) > 5f)
			return;
		reached++;
		bool hasobjective = reached < objectives.Length;
		setinfo(reached - 1, hasobjective ? reached : reached - 1);
		((GameManager)FindObjectOfType(typeof(GameManager))).Resetallpanels(hasobjective);
		if (!hasobjective)
		{
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(1);
		}
	}
}
