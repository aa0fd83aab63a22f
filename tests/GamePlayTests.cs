/*
 * Builds the GamePlay level through Scenes, with American Muscle as the player, and checks what
 * the scripts make of it: which car becomes the player or an enemy, driving and the camera, coins,
 * power-ups, bullets and the plane. xUnit makes a new instance for each test, so the constructor's
 * Load runs fresh each time. Load clears the saved ints, sets both choices, rebuilds the level and
 * runs one frame so every script has had Awake and Start. Triggers go straight to the touched
 * object with the touching collider, and time moves on through Scenes.Run in 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The GamePlay level as the example makes it, with American Muscle and the Machine Gun chosen;
// triggers are sent as the engine's physics would.
public class GamePlayTests
{
	/// <summary>
	/// Set by Load, which the Theory calls again to rebuild the level with another gun.
	/// </summary>
	GameObject player, truck;

	public GamePlayTests()
	{
		Load("Machine Gun");
	}

	void Load(string gun)
	{
		PlayerPrefs.DeleteAll();
		carSelection.carSelected = "American Muscle";
		gunsSelection.gunSelected = gun;
		Scenes.GamePlay();
		Scenes.Run(0.02f);
		player = GameObject.Find("American Muscle");
		truck = GameObject.Find("Monster Truck");
	}

	static Rigidbody2D Body(GameObject found) => found.GetComponent<Rigidbody2D>();
	static Collider2D Part(string path) => Scenes.Get<Collider2D>(path);
	static float X(GameObject found) => found.transform.position.x;

	static void Touch(string name, string by = "American Muscle")
	{
		// No driving: the message arrives wherever the car is, and by defaults to the car body's
		// own collider rather than a wheel's.
		GameObject.Find(name).SendMessage("OnTriggerEnter2D", Part(by));
	}

	static void Shoot(GameObject target)
	{
		// A bullet that hits must be destroyed by the target's scripts, which makes it compare
		// equal to null.
		Assert.True(Scenes.Shoot(target) == null);
	}

	[Fact]
	public void ChosenCarBecomesThePlayerWithTheChosenGun()
	{
		Assert.All(player.transform.GetComponentsInChildren<Transform>(), part => Assert.Equal(13, part.gameObject.layer));
		Assert.Equal("Untagged", player.tag);
		Assert.NotNull(player.GetComponent<AudioListener>());
		Assert.Null(player.GetComponent<enemyCars>());
		Assert.Empty(player.transform.GetComponentsInChildren<objectHealth>());
		Assert.Equal(("Machine Gun", "Machine Gun"), (Scenes.Get<SpriteRenderer>("American Muscle/weapon").sprite.name, Scenes.Get<SpriteRenderer>("bullet").sprite.name));
		Assert.Equal(-0.5f, Body(player).centerOfMass.y);
		Assert.Null(player.GetComponent<centerOfMass>());
	}

	[Fact]
	public void OtherCarsBecomeEnemiesWithoutThePlayersParts()
	{
		Assert.All(truck.transform.GetComponentsInChildren<Transform>(), part => Assert.Equal(10, part.gameObject.layer));
		Assert.Equal("Fast Ring", truck.tag);
		Assert.True(Body(truck).isKinematic);
		Assert.Null(truck.GetComponent<Animator>());
		Assert.Null(truck.GetComponent<carMovement>());
		Assert.Empty(truck.transform.GetComponentsInChildren<tireCollision>());
		Assert.Equal(new[] { "Monster Truck", "FrontWheel", "RearWheel" }, truck.transform.GetComponentsInChildren<Transform>().Select(part => part.name));
	}

	[Fact]
	public void PlayerDrivesOnItsMotorsAndTheCameraFollows()
	{
		float start = X(player);
		Scenes.Run(1);
		// American Muscle is car 1, so baseSpeed 10 + 2·1 = 12; the engine moves a body 12 units a
		// second for a motor speed of -12.
		Assert.Equal(-12, player.GetComponent<WheelJoint2D>().motor.motorSpeed);
		Assert.Equal(12, X(player) - start, 1);
		Assert.Equal(X(player), X(Camera.main.gameObject));
		// The screen edges lie symmetrically about the camera, so their midpoint is the car's x.
		Assert.Equal(X(player), (CameraTracker.screenStartXcoordinate() + CameraTracker.screenEndXcoordinate()) / 2, 3);
	}

	[Fact]
	public void EnemyWakesOnScreenAndParksFortyUnitsBehind()
	{
		// The enemy's baseSpeed is 5, so a shared multiplier of 1.5 gives the -7.5 checked below.
		carMovement.speedMultiplier = 1.5f;
		truck.transform.position = new Vector2(20, 2);
		Scenes.Run(0.02f);
		Assert.False(Body(truck).isKinematic);
		Assert.Equal(-7.5f, truck.GetComponent<WheelJoint2D>().motor.motorSpeed);
		// 41 units behind the screen start is one past the forty of the test's name.
		truck.transform.position = new Vector2(CameraTracker.screenStartXcoordinate() - 41, 2);
		Scenes.Run(0.02f);
		Assert.True(Body(truck).isKinematic);
		Assert.Equal(0, truck.transform.position.y);
	}

	[Fact]
	public void CoinTouchedByTheCarPlaysIsParkedAndCreditedButNotByAnEnemy()
	{
		GameObject coin = GameObject.FindGameObjectsWithTag("coins")[0];
		coin.SendMessage("OnTriggerEnter2D", Part("Monster Truck"));
		Assert.Equal(0, SecurePlayerPrefs.GetInt("coins"));
		coin.SendMessage("OnTriggerEnter2D", Part("American Muscle/FrontWheel"));
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		// The coin is parked 50 units before the screen start, with gravityScale 0.
		Assert.Equal((CameraTracker.screenStartXcoordinate() - 50, 0f), (X(coin), Body(coin).gravityScale));
		Assert.Equal(1, SecurePlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void DesignCoinHidesAndComesBackOnceItsGroupIsPast()
	{
		GameObject designCoin = GameObject.Find("designCoins/designCoin");
		Touch("designCoins/designCoin", "American Muscle/RearWheel");
		Assert.Equal(1, SecurePlayerPrefs.GetInt("coins"));
		Scenes.Run(2);
		Assert.Equal((0f, false), (designCoin.transform.localScale.x, designCoin.GetComponent<Collider2D>().enabled));
		// 2 s after the touch the coin is hidden; 3 s more, 5 s in all, it is back at scale 0.3
		// with its collider on.
		Scenes.Run(3);
		Assert.Equal((0.3f, true), (designCoin.transform.localScale.x, designCoin.GetComponent<Collider2D>().enabled));
		Assert.InRange(designCoin.transform.position.y, 1, 3.5f);
	}

	[Fact]
	public void NitrosSpeedsUpAndTurnsTheCameraUntilItRunsOut()
	{
		Touch("Nitros");
		Scenes.Run(2.5f);
		// -18 is American Muscle's 12 times 1.5.
		Assert.Equal((-18f, 10f), (player.GetComponent<WheelJoint2D>().motor.motorSpeed, Camera.main.transform.rotation.eulerAngles.z));
		Assert.Equal(50, Scenes.Get<Slider>("powerBar").value, 0);
		Assert.False(Scenes.Get<SpriteRenderer>("Nitros").enabled);
		Scenes.Run(2.6f);
		Assert.Equal((1f, 0f, true), (carMovement.speedMultiplier, Camera.main.transform.rotation.eulerAngles.z, Scenes.Get<SpriteRenderer>("Nitros").enabled));
	}

	[Fact]
	public void InvinsibleIgnoresCollisionsUntilItRunsOut()
	{
		Touch("Invinsible");
		Assert.True(Physics2D.GetIgnoreLayerCollision(13, 10) && Physics2D.GetIgnoreLayerCollision(13, 12) && player.GetComponent<Animator>().GetBool("invinsible"));
		// 5.1 s is just past the effectDuration of 5 that Scenes gives every power-up.
		Scenes.Run(5.1f);
		Assert.False(Physics2D.GetIgnoreLayerCollision(13, 10) || Physics2D.GetIgnoreLayerCollision(13, 12) || player.GetComponent<Animator>().GetBool("invinsible"));
	}

	[Fact]
	public void DecreaseSpeedSlowsTheCarOnlyWhenItsBodyTouches()
	{
		Touch("decreaseSpeed", "American Muscle/FrontWheel");
		Assert.Equal(1, carMovement.speedMultiplier);
		Touch("decreaseSpeed");
		Assert.Equal(0.7f, carMovement.speedMultiplier);
		Scenes.Run(5.1f);
		Assert.Equal(1, carMovement.speedMultiplier);
	}

	[Theory]
	[InlineData("Riffle", 6)]
	[InlineData("Machine Gun", 3)]
	[InlineData("Bazooka", 2)]
	public void EachGunsBulletsFlashTheEnemyRedAndParkItAtNoHealth(string gun, int shots)
	{
		// With totalHealth 6, one fewer shot than listed leaves the truck flashing at its starting
		// x of 90; the last shot parks it.
		Load(gun);
		for (int shot = 1; shot < shots; shot++)
			Shoot(truck);
		Scenes.Run(0.1f);
		Assert.True(truck.GetComponent<SpriteRenderer>().material.color.g < 0.5f);
		Assert.Equal(90, X(truck));
		Shoot(truck);
		Scenes.Run(0.02f);
		Assert.Equal(CameraTracker.screenStartXcoordinate() - 50, X(truck), 3);
	}

	[Fact]
	public void RearWheelAtNoHealthParksItsCar()
	{
		// The RearWheel has its own objectHealth of 6; three Machine Gun shots on it park the
		// whole truck.
		for (int shot = 0; shot < 3; shot++)
			Shoot(GameObject.Find("Monster Truck/RearWheel"));
		Scenes.Run(0.02f);
		Assert.Equal(CameraTracker.screenStartXcoordinate() - 50, X(truck), 3);
	}

	[Fact]
	public void PlaneCarriesTheCarForFiveSecondsAndTakesItsCollidersBackAfterSeven()
	{
		GameObject flyer = GameObject.Find("Plane");
		// Moved near the car, though Touch reaches it anyway; the second touch must not change the
		// timings checked below.
		flyer.transform.position = new Vector2(4, -3);
		Touch("Plane");
		Touch("Plane");
		Scenes.Run(1);
		Assert.True(Body(player).isKinematic);
		Assert.Equal((0.1f, 0f), (player.transform.localScale.x, carMovement.speedMultiplier));
		Assert.Equal("Plane", CameraTracker.trackingObject.name);
		// Every coin laid during the flight must be ahead of the screen start less 2 and at a
		// height divisible by 3.
		Assert.All(GameObject.FindGameObjectsWithTag("coins"), coin => Assert.True(X(coin) > CameraTracker.screenStartXcoordinate() - 2 && coin.transform.position.y % 3 == 0));
		Scenes.Run(4.1f);
		Assert.False(Body(player).isKinematic);
		Assert.Equal((1f, 1f), (player.transform.localScale.x, carMovement.speedMultiplier));
		Assert.Equal("American Muscle", CameraTracker.trackingObject.name);
		Assert.Equal(40, Body(flyer).velocity.x);
		Assert.False(flyer.GetComponent<Collider2D>().enabled);
		Scenes.Run(2);
		Assert.All(flyer.transform.GetComponentsInChildren<Collider2D>(), collider => Assert.True(collider.enabled));
	}

	[Fact]
	public void PlaneLaysANewCoinRowHeightAfterTenCoinsAlsoWithMoreCoinsThanARow()
	{
		// Seven more tagged coins make twelve; InitState(1) makes the random heights the same on
		// every run.
		for (int i = 0; i < 7; i++)
			Scenes.Make("coin", null, typeof(Rigidbody2D)).tag = "coins";
		Random.InitState(1);
		Touch("Plane");
		var heights = new System.Collections.Generic.HashSet<float>();
		for (int i = 0; i < 50; i++)
		{
			Scenes.Run(0.1f);
			heights.UnionWith(GameObject.FindGameObjectsWithTag("coins").Select(coin => coin.transform.position.y));
		}
		Assert.True(heights.Count > 1);
	}

	[Fact]
	public void PlaneClimbsOnLeftAndDescendsOnRightNoLowerThanMinusThree()
	{
		GameObject flyer = GameObject.Find("Plane");
		Touch("Plane");
		Scenes.Run(1);
		float level = flyer.transform.position.y;
		HUD.screenTap = "Left";
		Scenes.Run(0.5f);
		HUD.screenTap = "";
		// Half a second of Left must lift the plane by 5, that is 10 units a second over 25
		// frames.
		Assert.Equal(level + 5, flyer.transform.position.y, 3);
		Input.held.Add(KeyCode.RightArrow);
		Scenes.Run(2);
		Input.held.Clear();
		// Two seconds of RightArrow must bring it down to its floor of -3, within 0.2.
		Assert.InRange(flyer.transform.position.y, -3.2f, -3);
	}
}
