// The engine's part that Unity's scenes hold: each level's objects, by the names that the scripts
// look up, with their scripts attached; and frames run over them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static readonly string[] carNames = { "Italian Beauty", "American Muscle", "Monster Truck" }, gunNames = { "Riffle", "Machine Gun", "Bazooka" };

	public static void Menu()
	{
		Application.LoadLevel("Menu");
		MainCamera();
		Make("BackgroundMusic", null, typeof(AudioSource));
		foreach (string name in new[] { "coinText", "noOfAmmo", "selectedCarName", "selectedGunName" })
			Make(name, null, typeof(Text));
		foreach (string name in new[] { "carNextButton", "carPeviousButton", "gunNextButton", "gunPeviousButton" })
			Make(name, null, typeof(Button));
		foreach (string name in new[] { "healthBar", "jumpBar", "handlingBar", "damageBar" })
			Make(name, null, typeof(Slider));
		Transform carScreen = Make("carSelectionScreen", null, typeof(carSelection)).transform;
		Transform gunScreen = Make("gunsScreen", null, typeof(gunsSelection)).transform;
		foreach (string name in carNames)
			Make(name, carScreen, typeof(RectTransform));
		foreach (string name in gunNames)
			Make(name, gunScreen, typeof(RectTransform));
	}

	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject made = new GameObject(name, components);
		made.transform.parent = parent;
		return made;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -12);
		return camera;
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
			Engine.Step(0.02f);
	}
}
