using UnityEngine;
using UnityEngine.UI;
public class MilageCalculator : MonoBehaviour {
	private Vector3 previousPosition ;
	private float milage ;
	private float totalDistance ;
	public  Text text;

	void Start () {
		previousPosition = transform.position ;
	}
	

	void Update () {
		float distacne = Vector3.Distance(previousPosition, transform.position);
		milage = distacne / Time.deltaTime;		
		if (milage > 0.7f) {
			totalDistance += distacne / 1000f;
		}
		text.text = Mathf.FloorToInt (totalDistance).ToString () + "KM";
		previousPosition = transform.position;
	}
}
