/*
 * Checks the menu level's car and gun selection scripts by calling their button handlers directly,
 * advancing scene time with Scenes.Run and reading back slider values, button states, texts and
 * object positions. The constructor clears PlayerPrefs and reloads the menu before every test.
 * Coin and ammo purchases are checked through SecurePlayerPrefs, and Play is checked to load
 * GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menu level as the example makes it, clicked as its buttons would.
public class MenuTests
{
	carSelection cars;
	gunsSelection guns;

	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		Scenes.Menu();
		// A short run lets the freshly loaded menu settle before any test reads it.
		Scenes.Run(0.02f);
		cars = Scenes.Get<carSelection>("carSelectionScreen");
		guns = Scenes.Get<gunsSelection>("gunsScreen");
	}

	/// <summary>
	/// GameObject.Find returns null for an unknown name, so a mistyped object name fails with a
	/// NullReferenceException rather than an assertion.
	/// </summary>
	static float X(string name) => GameObject.Find(name).transform.position.x;
	static float Y(string name) => GameObject.Find(name).transform.position.y;
	static float Value(string name) => Scenes.Get<Slider>(name).value;
	static bool On(string name) => Scenes.Get<Button>(name).interactable;
	static string Text(string name) => Scenes.Get<Text>(name).text;

	[Fact]
	public void NextCarShowsItsRowAndSlidesItIn()
	{
		cars.nextCar();
		Assert.Equal(new float[] { 60, 50, 80 }, new[] { Value("healthBar"), Value("jumpBar"), Value("handlingBar") });
		Assert.Equal("American Muscle", Text("selectedCarName"));
		Assert.True(On("carPeviousButton") && On("carNextButton"));
		// Within 0.3 seconds the slide ends with the new car at y 0 and the previous one moved up
		// to y 10.
		Scenes.Run(0.3f);
		Assert.Equal((0f, 10f), (Y("American Muscle"), Y("Italian Beauty")));
	}

	[Fact]
	public void CarClicksPastTheEndsOrDuringASlideDoNothing()
	{
		Assert.False(On("carPeviousButton"));
		// The previous click at the first car is ignored. The second next and the last previous
		// come during the slide and are dropped, so only one step counts.
		cars.previousCar();
		cars.nextCar();
		cars.nextCar();
		cars.previousCar();
		Assert.Equal("American Muscle", Text("selectedCarName"));
		Scenes.Run(0.3f);
		cars.nextCar();
		Scenes.Run(0.3f);
		// This is the third step that counts, reaching the last car, so next is disabled.
		cars.nextCar();
		Assert.Equal("Monster Truck", Text("selectedCarName"));
		Assert.False(On("carNextButton"));
		Assert.Equal(0, Y("Monster Truck"));
	}

	[Fact]
	public void CoinTextShowsTheSavedBalance()
	{
		PlayerPrefs.SetInt("coins", 77);
		Scenes.Menu();
		Scenes.Run(0.02f);
		Assert.Equal("77", Text("coinText"));
	}

	[Fact]
	public void NextGunShowsItsDamageAndSlidesItIn()
	{
		guns.nextGun();
		Assert.Equal(60, Value("damageBar"));
		Assert.Equal("Machine Gun", Text("selectedGunName"));
		Assert.True(On("gunPeviousButton") && On("gunNextButton"));
		Scenes.Run(0.3f);
		Assert.Equal((0f, 10f), (Y("Machine Gun"), Y("Riffle")));
	}

	[Fact]
	public void GunClicksPastTheEndsDoNothing()
	{
		Assert.False(On("gunPeviousButton"));
		guns.previousGun();
		// Running after each click lets every slide finish, so all three steps count.
		for (int i = 0; i < 3; i++)
		{
			guns.nextGun();
			Scenes.Run(0.3f);
		}
		Assert.Equal("Bazooka", Text("selectedGunName"));
		Assert.False(On("gunNextButton"));
		Assert.Equal(0, Y("Bazooka"));
	}

	[Fact]
	public void GunScreenSlidesInAndTheCarScreenBackWithTheChosenGun()
	{
		// The guns screen's starting x is the offset between the two screens.
		float width = X("gunsScreen");
		// onClickCarsScreen overwrites this with the gun then shown, Machine Gun after one next.
		gunsSelection.gunSelected = "Riffle";
		guns.onClickGunsScreen();
		Scenes.Run(0.5f);
		Assert.Equal((0f, -width), (X("gunsScreen"), X("carSelectionScreen")));
		guns.nextGun();
		guns.onClickCarsScreen();
		Assert.Equal("Machine Gun", gunsSelection.gunSelected);
		Scenes.Run(0.5f);
		Assert.Equal((0f, width), (X("carSelectionScreen"), X("gunsScreen")));
	}

	[Fact]
	public void AmmoCostsFiftyCoinsARound()
	{
		// One round costs 50 coins, so 120 leaves 70.
		SecurePlayerPrefs.SetInt("coins", 120);
		guns.onClickPurchaseAmmo();
		Assert.Equal((70, 1), (SecurePlayerPrefs.GetInt("coins"), SecurePlayerPrefs.GetInt("ammoCount")));
		Assert.Equal(("70", "1"), (Text("coinText"), Text("noOfAmmo")));
	}

	[Fact]
	public void FiftyCoinsBuyTheLastRoundAndFortyNineNothing()
	{
		SecurePlayerPrefs.SetInt("coins", 50);
		guns.onClickPurchaseAmmo();
		Assert.Equal((0, 1), (SecurePlayerPrefs.GetInt("coins"), SecurePlayerPrefs.GetInt("ammoCount")));
		// At 49 coins, one short of the price, nothing changes.
		SecurePlayerPrefs.SetInt("coins", 49);
		guns.onClickPurchaseAmmo();
		Assert.Equal((49, 1), (SecurePlayerPrefs.GetInt("coins"), SecurePlayerPrefs.GetInt("ammoCount")));
		Assert.Equal("1", Text("noOfAmmo"));
	}

	[Fact]
	public void PlayTakesTheChosenCarToGamePlay()
	{
		cars.nextCar();
		GameObject music = GameObject.Find("BackgroundMusic");
		cars.Play();
		Assert.Equal("American Muscle", carSelection.carSelected);
		// Unity's == treats a destroyed object as null, so this passes once Play destroys the
		// music object.
		Assert.True(music == null);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}
}
