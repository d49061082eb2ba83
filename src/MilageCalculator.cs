/*
 * Shows the kilometres travelled by this object. Per-frame movement is added only when speed
 * exceeds 0.7 units per second, and 1000 units count as one kilometre.
 */
using UnityEngine;
using UnityEngine.UI;
public class MilageCalculator : MonoBehaviour {
	private Vector3 previousPosition ;
	private float speed ;
	private float totalDistance ;
	public  Text text;

	void Start () {
		previousPosition = transform.position ;
	}
	

	void Update () {
		float distance = Vector3.Distance(previousPosition, transform.position);
		speed = distance / Time.deltaTime;		
		if (speed > 0.7f) {
			totalDistance += distance / 1000f;
		}
		// The value is floored, so 1999 units display as 1KM.
		text.text = Mathf.FloorToInt (totalDistance).ToString () + "KM";
		previousPosition = transform.position;
	}
}
