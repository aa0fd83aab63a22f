/*
 * Turns the first wheel motor of a non-player car in proportion to the player's current speed. Its
 * physics stays active only while it is near the visible screen.
 */
using UnityEngine;

public class enemyCars : MonoBehaviour {

	public float baseSpeed;
	public static float playerBaseSpeed;
	WheelJoint2D[] wheelJoints;
	JointMotor2D motorBack;
	void Start () {
		playerBaseSpeed = GameObject.Find(carSelection.carSelected).GetComponent<carMovement>().baseSpeed;
		wheelJoints = gameObject.GetComponents<WheelJoint2D>();
		motorBack = wheelJoints[0].motor;
	}
	

	void Update () {
		// Physics runs from the screen start to 20 units past the end. Once the car is more than
		// 40 units behind, it is frozen and dropped to y 0.
		if(transform.position.x > CameraTracker.screenStartXcoordinate() && transform.position.x < CameraTracker.screenEndXcoordinate()+20)
			GetComponent<Rigidbody2D>().isKinematic = false;
		else if(CameraTracker.screenStartXcoordinate() - 40 > transform.position.x)
		{
			GetComponent<Rigidbody2D>().isKinematic = true;
			transform.position = new Vector2(transform.position.x, 0);
		}
		// Example: base 100, player base 200, current speed 100 and multiplier 1 give a motor
		// speed of -50.
		motorBack.motorSpeed = -baseSpeed* carMovement.speedMultiplier* carMovement.currentSpeed/playerBaseSpeed;
		wheelJoints[0].motor = motorBack;
	}
}
