// Starts the game as Unity would and plays it as a player would, printing what each step shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

PlayerPrefs.SetInt("coins", 120);
Scenes.Menu();
Scenes.Run(0.1f);
carSelection cars = Scenes.Get<carSelection>("carSelectionScreen");
gunsSelection guns = Scenes.Get<gunsSelection>("gunsScreen");
Console.WriteLine($"2. coinText shows the saved balance: {Text("coinText")}");
Console.WriteLine($"1. {Car()}");
foreach (Action click in new Action[] { cars.nextCar, cars.nextCar, cars.nextCar, cars.previousCar, cars.previousCar, cars.previousCar, cars.nextCar })
	Click(click == cars.nextCar ? "carNextButton" : "carPeviousButton", click, Car);

guns.onClickGunsScreen();
Scenes.Run(0.5f);
Console.WriteLine($"4. gun screen: gunsScreen at x = {X("gunsScreen")}, carSelectionScreen at x = {X("carSelectionScreen"):0.00}");
Console.WriteLine($"3. {Gun()}");
foreach (Action click in new Action[] { guns.nextGun, guns.nextGun, guns.nextGun, guns.previousGun })
	Click(click == guns.nextGun ? "gunNextButton" : "gunPeviousButton", click, Gun);
foreach (int buy in Enumerable.Range(0, 3))
{
	guns.onClickPurchaseAmmo();
	Console.WriteLine($"5. buy ammo: coins {Text("coinText")}, noOfAmmo {Text("noOfAmmo")}, saved {SecurePlayerPrefs.GetInt("coins")} coins and {SecurePlayerPrefs.GetInt("ammoCount")} ammo");
}
guns.onClickCarsScreen();
Scenes.Run(0.5f);
Console.WriteLine($"4. car screen: carSelectionScreen at x = {X("carSelectionScreen")}, gunsScreen at x = {X("gunsScreen"):0.00}, gunSelected {gunsSelection.gunSelected}");

GameObject music = GameObject.Find("BackgroundMusic");
cars.Play();
Console.WriteLine($"6. Play: carSelected {carSelection.carSelected}, BackgroundMusic destroyed {music == null}, level {Application.loadedLevelName}");

string Text(string name) => Scenes.Get<Text>(name).text;
string On(string button) => Scenes.Get<Button>(button).interactable ? "on" : "off";
float X(string name) => GameObject.Find(name).transform.position.x;
string AtZero(string[] names) => string.Join(", ", names.Where(name => GameObject.Find(name).transform.position.y == 0));
string Car() => $"{Text("selectedCarName")}: health {Scenes.Get<Slider>("healthBar").value}, jump {Scenes.Get<Slider>("jumpBar").value}, handling {Scenes.Get<Slider>("handlingBar").value}; previous {On("carPeviousButton")}, next {On("carNextButton")}; at y = 0: {AtZero(Scenes.carNames)}";
string Gun() => $"{Text("selectedGunName")}: damage {Scenes.Get<Slider>("damageBar").value}; previous {On("gunPeviousButton")}, next {On("gunNextButton")}; at y = 0: {AtZero(Scenes.gunNames)}";

// A click reaches the script only while its button is enabled; then the slide runs for 0.5 s.
void Click(string button, Action onClick, Func<string> show)
{
	bool enabled = Scenes.Get<Button>(button).interactable;
	if (enabled)
		onClick();
	Scenes.Run(0.5f);
	Console.WriteLine($"   {button}{(enabled ? "" : " (disabled)")}: {show()}");
}
