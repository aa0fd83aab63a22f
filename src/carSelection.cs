/*
 * Runs the car-choice screen. Start reads the coin balance and finds the UI widgets. It moves
 * every car model down to y -50 except the selected one, which it places at y 0. nextCar and
 * previousCar change only selectedCar, and Update then animates from carOnScreen toward it over
 * several frames. Play stores the chosen name in the static carSelected, which other scripts use
 * to find the player's car object by name, and then loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class carSelection : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value through the scene load in Play; gameplay scripts compare
	/// object names against it.
	/// </summary>
	public static string carSelected = "Monster Truck";
	Button nextButton, peviousButton;
	GameObject healthBar, jumpBar, handlingBar;
	/// <summary>
	/// Static because updateCoinText is static and gunsSelection calls it after a purchase; it is
	/// only set once Start has run.
	/// </summary>
	static Text coins;
	string[] carNames ={"Italian Beauty","American Muscle","Monster Truck"};
	/// <summary>
	/// One row per entry in carNames, in the same order; the columns are health, jump and handling,
	/// read by updateSelectedCarDetails.
	/// </summary>
	int[,] carStats ={
									{45,50,60},
									{60,50,80},
									{90,70,40}
								 };
	/// <summary>
	/// carOnScreen is the car being shown and selectedCar is the target; they differ only while a
	/// slide is running.
	/// </summary>
	int carOnScreen = 0, selectedCar = 0;
	float transitionState = 0;
	void Start () {
		if(!SecurePlayerPrefs.isInitialized())
			SecurePlayerPrefs.Init();
		
		coins = GameObject.Find("coinText").GetComponent<Text>();
		updateCoinText();

		nextButton = GameObject.Find("carNextButton").GetComponent<Button>();
		peviousButton = GameObject.Find("carPeviousButton").GetComponent<Button>();
		healthBar = GameObject.Find("healthBar");
		jumpBar = GameObject.Find("jumpBar");
		handlingBar = GameObject.Find("handlingBar");
		updateSelectedCarDetails();
		GameObject thisCar;
		for(int i=0; i<carNames.Length; i++)
		{
			thisCar = GameObject.Find(carNames[i]);
			thisCar.transform.position = new Vector2(thisCar.transform.position.x, -50);
		}
		thisCar = GameObject.Find(carNames[selectedCar]);
		thisCar.transform.position = new Vector2(thisCar.transform.position.x, 0);
	}

	void Update () {
		if(carOnScreen != selectedCar)
		{
			GameObject nextCarOnScreen = GameObject.Find(carNames[carOnScreen]);
			GameObject nextSelectedCar = GameObject.Find(carNames[selectedCar]);
			// Grows by 5 per second, so a slide takes about 0.2 s; Lerp clamps the result once
			// this passes 1.
			transitionState = transitionState + Time.deltaTime*5;
			int direction = 0;
			// Moving to a later car gives direction 10: the old car rises from 0 to 10 while the
			// new one rises from -10 to 0. Moving back mirrors this.
			if(carOnScreen < selectedCar)
				direction = 10;
			else if(carOnScreen > selectedCar)
				direction = -10;
			float yCoord = Mathf.Lerp(0,direction,transitionState);
			float scale = Mathf.Lerp(0.8f,1,transitionState);
			nextCarOnScreen.transform.position = new Vector3(nextCarOnScreen.transform.position.x,yCoord);
			nextSelectedCar.transform.position = new Vector3(nextSelectedCar.transform.position.x,yCoord-direction);
			// The incoming car grows from 0.8 to 1 while the outgoing one shrinks from 1 to 0.8,
			// because 1.8 minus scale.
			nextCarOnScreen.transform.localScale = Vector2.one*(1.8f-scale);
			nextSelectedCar.transform.localScale = Vector2.one*scale;
			// Lerp returns exactly direction once transitionState reaches 1, which ends the slide.
			if(yCoord == direction)
			{
				nextCarOnScreen.GetComponent<RectTransform>().localPosition = new Vector3(nextCarOnScreen.GetComponent<RectTransform>().localPosition.x, nextCarOnScreen.GetComponent<RectTransform>().localPosition.y);
				nextSelectedCar.GetComponent<RectTransform>().localPosition = new Vector3(nextSelectedCar.GetComponent<RectTransform>().localPosition.x, nextSelectedCar.GetComponent<RectTransform>().localPosition.y);
				transitionState = 0;
				carOnScreen = selectedCar;
			}
		}

	}

	public static void updateCoinText()
	{
		coins.text = ""+SecurePlayerPrefs.GetInt("coins");
	}

	public void nextCar()
	{
		// The second check ignores clicks until the running slide has finished.
		if(selectedCar < carNames.Length-1 && selectedCar == carOnScreen)
		{
			selectedCar++;
			updateSelectedCarDetails();
		}

	}
	
	public void previousCar()
	{
		if(selectedCar > 0 && selectedCar == carOnScreen)
		{
			selectedCar--;
			updateSelectedCarDetails();
		}
		
	}

	public void Play()
	{
		carSelected = carNames[selectedCar];
		Destroy(GameObject.Find("BackgroundMusic"));
		Application.LoadLevel("GamePlay");
	}

	void updateSelectedCarDetails()
	{
		healthBar.GetComponent<Slider>().value = carStats[selectedCar,0];
		jumpBar.GetComponent<Slider>().value = carStats[selectedCar,1];
		handlingBar.GetComponent<Slider>().value = carStats[selectedCar,2];
		GameObject.Find("selectedCarName").GetComponent<Text>().text = carNames[selectedCar];
		
		// Turns off previous on the first car and next on the last, so selectedCar stays inside
		// carNames.
		if(selectedCar == 0)
		{
			peviousButton.interactable = false;
			nextButton.interactable = true;
		}
		else if(selectedCar == carNames.Length-1)
		{
			peviousButton.interactable = true;
			nextButton.interactable = false;
		}
		else
		{
			peviousButton.interactable = true;
			nextButton.interactable = true;
		}
	}
}
