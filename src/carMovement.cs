using UnityEngine;

/// <summary>
/// Drives the player car; enemies lose it. currentSpeed is the player's speed, and speedMultiplier
/// is shared with the power-ups and the plane.
/// </summary>
public class carMovement : MonoBehaviour {

	public float baseSpeed;
	public static float speedMultiplier = 1f, currentSpeed;
	WheelJoint2D[] wheelJoints;

	void Start () {
		speedMultiplier = 1f;
		wheelJoints = GetComponents<WheelJoint2D>();
	}

	void Update () {
		currentSpeed = baseSpeed;
		// Negative drives forward, the sign enemyCars uses.
		foreach(WheelJoint2D wheelJoint in wheelJoints)
		{
			JointMotor2D motor = wheelJoint.motor;
			motor.motorSpeed = -currentSpeed*speedMultiplier;
			wheelJoint.motor = motor;
		}
	}
}
