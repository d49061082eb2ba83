/*
 * Turns on-screen button presses into the car's steering, throttle, gear and hand-brake inputs.
 * Button handlers set pressed flags, and Update turns those flags into gradual steering each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class Inputmanager : MonoBehaviour {
	public CarControllerV2 car;
	private bool isLeft;
	private bool isRight;
	public GameObject Left;
	public GameObject Right;
	private float smoothspeed ;
	private Vector3 temp;
	public Sprite ForwardGear;
	public Sprite ReverseGear;
	public Image GearRenderer;

	private bool isReverse;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Steering moves toward full left at 10 units per second. From 0 it reaches -1 after 0.1 s
		// held.
		if (isLeft) {
			car.steerInput = Mathf.MoveTowards(car.steerInput , -1f,Time.deltaTime* 10f);
		}

		if (isRight) {
			// Steering to the right uses Lerp, which closes a fraction of the remaining gap each
			// frame (about 1/6 at 60 fps) rather than moving at a fixed rate.
			car.steerInput = Mathf.Lerp(car.steerInput, 1f,Time.deltaTime * 10f);
		
		}

	}

	public void RacePressed()
	{
			// The gear is read only at press time. Switching gear while the throttle is held
			// leaves motorInput unchanged until the next press.
			if (!isReverse) {
				car.motorInput = 1f;
			}else
			{
				car.motorInput = -1f;
			}
	}

	public void RaceUp()
	{
		car.motorInput = 0;
	}

	public void GearPressed()
	{
		if (!isReverse) {
			GearRenderer.sprite = ReverseGear;
			isReverse = true;
		} else {
			GearRenderer.sprite = ForwardGear;
			isReverse = false;
		}

	}
	
	public void HandBrakePressed()
	{
		car.andHandBrake = true;
	}
	
	public void HandBrakeUp()
	{
		car.andHandBrake = false;
	}
	
	public void RightPressed()
	{
		
		isRight = true;
	}
	
	public void SteerReset()
	{
		isLeft = false;
		isRight = false;
		
		car.steerInput = 0;
		
		
	}
	
	public void LeftPressed()
	{	
		
		isLeft = true;

	}
	
}
