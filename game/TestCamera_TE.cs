/*
 * Turns this object with two joysticks past a 0.86 deflection. The left stick yaws or pitches it,
 * checking one axis per frame with x first, and the right stick's x rolls it, each by two degrees
 * per frame.
 */
using UnityEngine;

public class TestCamera_TE : MonoBehaviour {
	
	public EasyJoystick joystickLeft;
	public EasyJoystick joystickRight;
	private float rotateSpeed = 2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (joystickLeft.JoystickAxis.x > 0.86f){
			transform.Rotate (Vector3.up * rotateSpeed);
		} else if (joystickLeft.JoystickAxis.x < -0.86f){
			transform.Rotate (Vector3.up * -rotateSpeed);
		} else if (joystickLeft.JoystickAxis.y > 0.86f) {
			transform.Rotate (Vector3.right * rotateSpeed);
		} else if (joystickLeft.JoystickAxis.y < -0.86f) {
			transform.Rotate (Vector3.right * -rotateSpeed);
		}
		
		if (joystickRight.JoystickAxis.x > 0.86f){
			transform.Rotate (Vector3.forward * rotateSpeed);
		} else if (joystickRight.JoystickAxis.x < -0.86f){
			transform.Rotate (Vector3.forward * -rotateSpeed);
		}
	}
}
