// Starts the game as Unity would and plays it as a player would, printing what each step shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Written straight into PlayerPrefs, which SecurePlayerPrefs.GetInt reads back unchanged, before
// any script has run a frame.
PlayerPrefs.SetInt("coins", 120);
Scenes.Menu();
// Menu only makes objects; the first of these five 0.02 s frames gives every new script its Awake
// and then Start, before any screen is read.
Scenes.Run(0.1f);
carSelection cars = Scenes.Get<carSelection>("carSelectionScreen");
gunsSelection guns = Scenes.Get<gunsSelection>("gunsScreen");
Console.WriteLine($"2. coinText shows the saved balance: {Text("coinText")}");
Console.WriteLine($"1. {Car()}");
// Delegates from the same method of the same object compare equal, so this test picks the button's
// name; three steps each way over three cars go past both ends, where Click may meet a disabled
// button.
foreach (Action click in new Action[] { cars.nextCar, cars.nextCar, cars.nextCar, cars.previousCar, cars.previousCar, cars.previousCar, cars.nextCar })
	Click(click == cars.nextCar ? "carNextButton" : "carPeviousButton", click, Car);

// Run(0.5f) gives the screen switch 25 Updates before positions are printed.
guns.onClickGunsScreen();
Scenes.Run(0.5f);
Console.WriteLine($"4. gun screen: gunsScreen at x = {X(guns.gameObject)}, carSelectionScreen at x = {X(cars.gameObject):0.00}");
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
Console.WriteLine($"4. car screen: carSelectionScreen at x = {X(cars.gameObject)}, gunsScreen at x = {X(guns.gameObject):0.00}, gunSelected {gunsSelection.gunSelected}");

// Taken before Play, because a destroyed object compares equal to null: music == null then tells
// that Play destroyed it.
GameObject music = GameObject.Find("BackgroundMusic");
cars.Play();
Console.WriteLine($"6. Play: carSelected {carSelection.carSelected}, BackgroundMusic destroyed {music == null}, level {Application.loadedLevelName}");

// Play has loaded GamePlay: the engine makes its objects.
Scenes.GamePlay();
Scenes.Run(0.02f);
// LoadLevel took the Menu's objects of the same car names out of the scene, so Find gets the
// GamePlay cars.
GameObject player = GameObject.Find(carSelection.carSelected), enemy = GameObject.Find("Italian Beauty"), target = GameObject.Find("Monster Truck");
Collider2D body = player.GetComponent<Collider2D>();
Console.WriteLine($"7. player {player.name}: layer {player.layer}, tag {player.tag}, AudioListener {Has<AudioListener>(player)}, objectHealth {Has<objectHealth>(player)}, enemyCars {Has<enemyCars>(player)}, weapon sprite {Scenes.Get<SpriteRenderer>(player.name + "/weapon").sprite.name}, bullet sprite {Scenes.Get<SpriteRenderer>("bullet").sprite.name}, centre of mass y {player.GetComponent<Rigidbody2D>().centerOfMass.y}, centerOfMass script {Has<centerOfMass>(player)}");
// The car's own Transform comes first in GetComponentsInChildren, so Skip(1) leaves only its
// parts.
Console.WriteLine($"   enemy {enemy.name}: layer {enemy.layer}, tag {enemy.tag}, kinematic {enemy.GetComponent<Rigidbody2D>().isKinematic}, Animator {Has<Animator>(enemy)}, carMovement {Has<carMovement>(enemy)}, tireCollision {Has<tireCollision>(enemy)}, parts left {string.Join(" ", enemy.transform.GetComponentsInChildren<Transform>().Skip(1).Select(part => part.name))}");

Scenes.Run(2);
// The camera sits 12 units in front of the cars with a 60 degree view on 16:9, so half the screen
// is 12 · tan 30° · 16/9 ≈ 12.32 wide: the edges print as camera x − 12.3 and + 12.3.
Console.WriteLine($"8. 2 s of driving: {player.name} at x = {X(player):0.0}, camera at x = {X(Camera.main.gameObject):0.0}, motors {Motor(player)}, screen from x = {CameraTracker.screenStartXcoordinate():0.0} to {CameraTracker.screenEndXcoordinate():0.0}");
Console.WriteLine($"9. {enemy.name} from the screen start to 20 past its end: kinematic {enemy.GetComponent<Rigidbody2D>().isKinematic}, motor {Motor(enemy)}, x = {X(enemy):0.0}");

// Tags are searched in creation order, so [0] is the first coin GamePlay made, the one placed at x
// = 20.
GameObject coin = GameObject.FindGameObjectsWithTag("coins")[0];
Touch(coin, Scenes.Get<Collider2D>(player.name + "/FrontWheel"));
Console.WriteLine($"10. coin touched by the FrontWheel: sound {coin.GetComponent<AudioSource>().isPlaying}, parked at x = {X(coin):0.0}, coins {SecurePlayerPrefs.GetInt("coins")}");

GameObject designCoin = GameObject.Find("designCoins/designCoin");
Touch(designCoin, Scenes.Get<Collider2D>(player.name + "/RearWheel"));
Console.WriteLine($"11. design coin touched by the RearWheel: scale {designCoin.transform.localScale.x}, collider on {designCoin.GetComponent<Collider2D>().enabled}, coins {SecurePlayerPrefs.GetInt("coins")}");
Scenes.Run(2);
Console.WriteLine($"    its group 5 units past the left edge: scale {designCoin.transform.localScale.x}, collider on {designCoin.GetComponent<Collider2D>().enabled}, y = {designCoin.transform.position.y:0.00}");

// Each Shoot hits the target at once, wherever it is; 0.1 s is five frames before the colour is
// read.
for (int shot = 1; shot <= 3; shot++)
{
	GameObject bullet = Scenes.Shoot(target);
	Scenes.Run(0.1f);
	Color flash = target.GetComponent<SpriteRenderer>().material.color;
	Console.WriteLine($"13. {gunsSelection.gunSelected} bullet {shot} hits {target.name}: bullet gone {bullet == null}, colour 0.1 s later ({flash.r:0.0}, {flash.g:0.0}, {flash.b:0.0}), x = {X(target):0.0}, screen from x = {CameraTracker.screenStartXcoordinate():0.0}");
}

// The power-ups sit at x = 60, 120 and 180 with effectDuration 5; the two runs read each one
// midway and 5.1 s after its touch.
foreach (string name in new[] { "Nitros", "Invinsible", "decreaseSpeed" })
{
	Touch(GameObject.Find(name), body);
	Scenes.Run(2.5f);
	Console.WriteLine($"12. {name}: {Effects()}");
	Scenes.Run(2.6f);
	Console.WriteLine($"    5 s later: {Effects()}");
}
Console.WriteLine($"9. {enemy.name} left behind: kinematic {enemy.GetComponent<Rigidbody2D>().isKinematic}, x = {X(enemy):0.0}, y = {enemy.transform.position.y}, screen from x = {CameraTracker.screenStartXcoordinate():0.0}");

GameObject flyer = GameObject.Find("Plane");
Touch(flyer, body);
Scenes.Run(0.1f);
Console.WriteLine($"14. Plane: {Flight()}");
Console.WriteLine($"    coins laid ahead at {string.Join(" ", GameObject.FindGameObjectsWithTag("coins").Select(laid => $"({laid.transform.position.x:0},{laid.transform.position.y:0})"))}");
// Each key is held for 50 frames and cleared before the next, so the two are never down together.
foreach (KeyCode key in new[] { KeyCode.LeftArrow, KeyCode.RightArrow })
{
	Input.held.Add(key);
	Scenes.Run(1);
	Input.held.Clear();
	Console.WriteLine($"    {key} held for 1 s: plane at y = {flyer.transform.position.y:0.0}");
}
// Touch, 0.1 s, two keys of 1 s and these 3 s make 5.1 s after the pickup; 2 s more make 7.1 s.
Scenes.Run(3);
Console.WriteLine($"    5 s after pickup: {Flight()}");
Scenes.Run(2);
Console.WriteLine($"    7 s after pickup: plane at x = {X(flyer):0.0}, y = {flyer.transform.position.y}, screen from x = {CameraTracker.screenStartXcoordinate():0.0}, colliders on {flyer.GetComponent<Collider2D>().enabled}");

string Text(string name) => Scenes.Get<Text>(name).text;
string On(string button) => Scenes.Get<Button>(button).interactable ? "on" : "off";
float X(GameObject found) => found.transform.position.x;
// Find gives the first object of each name, so only the first car or gun so named is checked.
string AtZero(string[] names) => string.Join(", ", names.Where(name => GameObject.Find(name).transform.position.y == 0));
string Car() => $"{Text("selectedCarName")}: health {Scenes.Get<Slider>("healthBar").value}, jump {Scenes.Get<Slider>("jumpBar").value}, handling {Scenes.Get<Slider>("handlingBar").value}; previous {On("carPeviousButton")}, next {On("carNextButton")}; at y = 0: {AtZero(Scenes.carNames)}";
string Gun() => $"{Text("selectedGunName")}: damage {Scenes.Get<Slider>("damageBar").value}; previous {On("gunPeviousButton")}, next {On("gunNextButton")}; at y = 0: {AtZero(Scenes.gunNames)}";
bool Has<T>(GameObject found) => found.GetComponent<T>() != null;
float Motor(GameObject car) => car.GetComponent<WheelJoint2D>().motor.motorSpeed;
string Effects() => $"speed x{carMovement.speedMultiplier}, camera turned {Camera.main.transform.rotation.eulerAngles.z}, collisions 13-10 and 13-12 ignored {Physics2D.GetIgnoreLayerCollision(13, 10)} {Physics2D.GetIgnoreLayerCollision(13, 12)}, Animator invinsible {player.GetComponent<Animator>().GetBool("invinsible")}, powerBar {Scenes.Get<Slider>("powerBar").value:0.0}";
string Flight() => $"car kinematic {player.GetComponent<Rigidbody2D>().isKinematic}, car scale {player.transform.localScale.x}, camera on {CameraTracker.trackingObject.name}, speed x{carMovement.speedMultiplier}, plane velocity x {flyer.GetComponent<Rigidbody2D>().velocity.x}, colliders on {flyer.GetComponent<Collider2D>().enabled}";

// The car drives up to a thing; then the engine's physics tells the thing which collider touched it.
void Touch(GameObject thing, Collider2D part)
{
	// At most 5000 frames, 100 s; for a coin at x = 20 the driving stops once the car reaches x =
	// 16, and no frame runs if it is already there.
	for (int frame = 0; frame < 5000 && X(player) < X(thing) - 4; frame++)
		Scenes.Run(0.02f);
	// The trigger goes to every script of the thing that has an OnTriggerEnter2D, with part as its
	// argument, whatever the distance.
	thing.SendMessage("OnTriggerEnter2D", part);
}

// A click reaches the script only while its button is enabled; then the slide runs for 0.5 s.
void Click(string button, Action onClick, Func<string> show)
{
	// Read before the call, so "(disabled)" shows what the click met; the 0.5 s runs either way,
	// keeping every step the same length.
	bool enabled = Scenes.Get<Button>(button).interactable;
	if (enabled)
		onClick();
	Scenes.Run(0.5f);
	Console.WriteLine($"   {button}{(enabled ? "" : " (disabled)")}: {show()}");
}
