// A plain stand-in for the Unity engine (not Unity's code): the frame step that Unity's player runs.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// One frame: Awake on new scripts, then Start, then FixedUpdate and a physics step, then Update.
		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour script in Scripts(script => !script.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
			foreach (MonoBehaviour script in Scripts(script => !script.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in Scripts(script => true))
				script.Call("FixedUpdate");
			foreach (Rigidbody2D body in GameObject.all.SelectMany(found => found.GetComponents<Rigidbody2D>()).ToArray())
			{
				// A body that physics moves rolls on its wheel motor, one unit a second for each unit
				// of motor speed, forward for a negative speed.
				WheelJoint2D wheel = body.GetComponent<WheelJoint2D>();
				if (wheel != null && !body.isKinematic)
					body.velocity = new Vector2(-wheel.motor.motorSpeed, body.velocity.y);
				body.transform.position += body.velocity * deltaTime;
			}
			foreach (MonoBehaviour script in Scripts(script => true))
				script.Call("Update");
		}

		static MonoBehaviour[] Scripts(Func<MonoBehaviour, bool> which) => GameObject.all.SelectMany(found => found.GetComponents<MonoBehaviour>()).Where(which).ToArray();
	}
}
