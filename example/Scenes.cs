// The engine's part that Unity's scenes hold: each level's objects, by the names that the scripts
// look up, with their scripts attached; and frames run over them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Order counts: GamePlay puts car i at x = 30·(i+1) with baseSpeed 10 + 2i, so Italian Beauty
	/// starts at 30 with 10, American Muscle at 60 with 12 and Monster Truck at 90 with 14.
	/// </summary>
	public static readonly string[] carNames = { "Italian Beauty", "American Muscle", "Monster Truck" }, gunNames = { "Riffle", "Machine Gun", "Bazooka" };

	public static void Menu()
	{
		// LoadLevel destroys every object first, so calling Menu or GamePlay again leaves no
		// copies of the old objects behind.
		Application.LoadLevel("Menu");
		MainCamera();
		Make("BackgroundMusic", null, typeof(AudioSource));
		foreach (string name in new[] { "coinText", "noOfAmmo", "selectedCarName", "selectedGunName" })
			Make(name, null, typeof(Text));
		foreach (string name in new[] { "carNextButton", "carPeviousButton", "gunNextButton", "gunPeviousButton" })
			Make(name, null, typeof(Button));
		foreach (string name in new[] { "healthBar", "jumpBar", "handlingBar", "damageBar" })
			Make(name, null, typeof(Slider));
		// The car and gun entries get a RectTransform as their transform and hang under their
		// screen's object.
		Transform carScreen = Make("carSelectionScreen", null, typeof(carSelection)).transform;
		Transform gunScreen = Make("gunsScreen", null, typeof(gunsSelection)).transform;
		foreach (string name in carNames)
			Make(name, carScreen, typeof(RectTransform));
		foreach (string name in gunNames)
			Make(name, gunScreen, typeof(RectTransform));
	}

	// The player's car is the one that carSelection.carSelected names; the others become enemies.
	public static void GamePlay()
	{
		// CameraTracker's Start runs on the next frame and finds carSelection.carSelected by name,
		// so that must name one of carNames by then or Start throws.
		Application.LoadLevel("GamePlay");
		MainCamera().AddComponent<CameraTracker>();
		for (int i = 0; i < carNames.Length; i++)
		{
			// Every car gets the same set, with two WheelJoint2D, so carMovement's loop sets both
			// motors.
			GameObject car = Make(carNames[i], null, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(Animator), typeof(WheelJoint2D), typeof(WheelJoint2D), typeof(playerCarManagement), typeof(centerOfMass), typeof(carMovement), typeof(enemyCars), typeof(objectHealth));
			car.transform.position = new Vector2(30 * (i + 1), 0);
			car.GetComponent<carMovement>().baseSpeed = 10 + 2 * i;
			car.GetComponent<enemyCars>().baseSpeed = 5;
			car.GetComponent<centerOfMass>().centerMass = new Vector2(0, -0.5f);
			foreach (string part in new[] { "weapon", "thrusters", "groundCheck" })
				Make(part, car.transform, typeof(SpriteRenderer));
			Make("FrontWheel", car.transform, typeof(Collider2D), typeof(tireCollision));
			Make("RearWheel", car.transform, typeof(Collider2D), typeof(tireCollision), typeof(SpriteRenderer), typeof(objectHealth));
			// The list holds the car itself and its RearWheel, the two objects with objectHealth,
			// so both start at 6.
			foreach (objectHealth health in car.transform.GetComponentsInChildren<objectHealth>())
				health.totalHealth = 6;
		}
		Make("bullet", null, typeof(SpriteRenderer)).tag = "bullet";
		Make("powerBar", null, typeof(Slider));
		for (int i = 0; i < 5; i++)
		{
			GameObject coin = Make("coin", null, typeof(gameObjects), typeof(AudioSource), typeof(Rigidbody2D), typeof(Collider2D));
			coin.tag = "coins";
			coin.transform.position = new Vector2(20 + 2 * i, 1);
		}
		// Child positions are kept relative to the group, so the design coins sit at world (40,
		// 1), (41, 1) and (42, 1).
		Transform designGroup = Make("designCoins", null).transform;
		designGroup.position = new Vector2(40, 0);
		for (int i = 0; i < 3; i++)
			Make("designCoin", designGroup, typeof(designCoins), typeof(AudioSource), typeof(Collider2D)).transform.localPosition = new Vector2(i, 1);
		string[] powerUps = { "Nitros", "Invinsible", "decreaseSpeed" };
		for (int i = 0; i < powerUps.Length; i++)
		{
			GameObject powerUp = Make(powerUps[i], null, typeof(gameObjects), typeof(SpriteRenderer), typeof(Collider2D));
			powerUp.transform.position = new Vector2(60 * (i + 1), 1);
			powerUp.GetComponent<gameObjects>().effectDuration = 5;
		}
		GameObject flyer = Make("Plane", null, typeof(plane), typeof(Rigidbody2D), typeof(Collider2D));
		// The plane waits at (300, -3), and planeBody, its child, shares that position.
		flyer.transform.position = new Vector2(300, -3);
		Make("planeBody", flyer.transform, typeof(Animator), typeof(Collider2D));
	}

	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject made = new GameObject(name, components);
		made.transform.parent = parent;
		return made;
	}

	// A bullet from the player's weapon hits the target, as the engine's physics would tell it.
	public static GameObject Shoot(GameObject target)
	{
		// A fresh object per shot with only a collider, so the target meets it directly, with no
		// flight.
		GameObject bullet = Make("bullet(Clone)", null, typeof(Collider2D));
		bullet.tag = "bullet";
		target.SendMessage("OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
		return bullet;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		// At z = -12 a viewport depth of 12 lands on z = 0, where the cars are placed.
		camera.transform.position = new Vector3(0, 0, -12);
		return camera;
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static void Run(float seconds)
	{
		// Frames are fixed at 0.02 s and their count rounded: 0.1 s is 5 frames, 2.5 s is 125.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
			Engine.Step(0.02f);
	}
}
