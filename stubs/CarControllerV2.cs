// Stand-in for CarControllerV2, the car-physics asset: each frame the car moves along its heading by motorInput
// times a top speed and turns by steerInput; under the hand brake it stands still. Reset stops it.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {
	const float TopSpeed = 20f, TurnSpeed = 45f;    //units and degrees a second
	public float steerInput, motorInput;
	public bool andHandBrake;

	void Update ()
	{
		if (andHandBrake)
			return;
		transform.Rotate(0, steerInput * TurnSpeed * Time.deltaTime, 0);
		transform.position += transform.forward * (motorInput * TopSpeed * Time.deltaTime);
	}

	public void Reset ()
	{
		steerInput = 0;
		motorInput = 0;
	}
}
