/*
 * Runs the gun-choice panel that sits beside the car screen. Start loads the saved ammo count and
 * measures the screen width in world units at depth 12. It then places this panel one screen to
 * the right. Paging through guns slides the models vertically, as on the car screen, and opening
 * or leaving the panel slides both panels horizontally through screenTransition. Leaving stores
 * the chosen name in the static gunSelected, which gameplay scripts read, and ammo is bought with
 * coins kept in SecurePlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class gunsSelection : MonoBehaviour {
	public static string gunSelected = "Riffle";
	/// <summary>
	/// Mirrors the saved ammoCount and is updated with it on each purchase.
	/// </summary>
	public static int ammoCount;
	Button nextButton, peviousButton;
	GameObject damageBar;
	string[] gunNames ={"Riffle","Machine Gun","Bazooka"};
	int[] gunDamage = { 30, 60, 100 };
	int gunOnScreen = 0, selectedGun = 0;
	bool ToGunsScreenTransition, ToCarsScreenTransition;
	Transform carSelectionScreen;
	/// <summary>
	/// transitionState is shared by the gun slide and the panel slide, which is why nextGun and
	/// previousGun set it to zero first.
	/// </summary>
	float screenLength, transitionState = 0;

	void Start () {
		if(!SecurePlayerPrefs.isInitialized())
			SecurePlayerPrefs.Init();
		
		ammoCount = SecurePlayerPrefs.GetInt("ammoCount");
		GameObject.Find("noOfAmmo").GetComponent<Text>().text = ""+ammoCount;
		// Width of the view between the left and right viewport edges; the two panels sit this far
		// apart.
		screenLength = Camera.main.ViewportToWorldPoint(new Vector3(1,1,12)).x - Camera.main.ViewportToWorldPoint(new Vector3(0,1,12)).x;
		transform.position = new Vector2(screenLength, 0);
		carSelectionScreen = GameObject.Find("carSelectionScreen").transform;
		
		nextButton = GameObject.Find("gunNextButton").GetComponent<Button>();
		peviousButton = GameObject.Find("gunPeviousButton").GetComponent<Button>();
		damageBar = GameObject.Find("damageBar");
		updateSelectedGunDetails();
		GameObject thisGun;
		for(int i=0; i<gunNames.Length; i++)
		{
			thisGun = GameObject.Find(gunNames[i]);
			thisGun.transform.position = new Vector2(thisGun.transform.position.x, -50);
		}
		thisGun = GameObject.Find(gunNames[selectedGun]);
		thisGun.transform.position = new Vector2(thisGun.transform.position.x, 0);
	}
	

	void Update () {
		if(ToGunsScreenTransition)
		{
			// Runs each frame until screenTransition returns false, and that return value clears
			// the flag.
			ToGunsScreenTransition = screenTransition(transform, carSelectionScreen,1);
		}
		
		if(ToCarsScreenTransition)
		{
			ToCarsScreenTransition = screenTransition(carSelectionScreen, transform, -1);
		}
		
		if(gunOnScreen != selectedGun)
		{
			GameObject nextGunOnScreen = GameObject.Find(gunNames[gunOnScreen]);
			GameObject nextSelectedGun = GameObject.Find(gunNames[selectedGun]);
			transitionState = transitionState + Time.deltaTime*5;
			int direction = 0;
			if(gunOnScreen < selectedGun)
				direction = 10;
			else if(gunOnScreen > selectedGun)
				direction = -10;
			float yCoord = Mathf.Lerp(0,direction,transitionState);
			float scale = Mathf.Lerp(0.8f,1,transitionState);
			nextGunOnScreen.transform.position = new Vector2(nextGunOnScreen.transform.position.x,yCoord);
			// The incoming gun starts one direction below and rises with the outgoing one; halfway
			// through with direction 10, yCoord is 5 and it sits at -5.
			nextSelectedGun.transform.position = new Vector2(nextSelectedGun.transform.position.x,yCoord-direction);
			nextGunOnScreen.transform.localScale = Vector2.one*(1.8f-scale);
			nextSelectedGun.transform.localScale = Vector2.one*scale;
			if(yCoord == direction)
			{
				transitionState = 0;
				gunOnScreen = selectedGun;
			}
		}

	}
	
	/// <summary>
	/// Moves to toward x 0 while from stays exactly one screen width behind it. Direction 1 slides
	/// right to left and -1 slides the other way. Returns true while sliding, and returns false
	/// after resetting transitionState once to has reached 0.
	/// </summary>
	bool screenTransition(Transform to, Transform from, int direction)
	{
		transitionState = transitionState + Time.deltaTime*5;

		if(to.position.x*direction > 0)
		{
			// With direction 1 and transitionState 0.5, screenStart is half a screen width and
			// from sits half a width to the left of 0.
			float screenStart = Mathf.Lerp(screenLength*direction, 0, transitionState);
			from.position = new Vector2(screenStart-screenLength*direction, 0);
			to.position = new Vector2(screenStart, 0);
		}
		else
		{
			transitionState = 0;
			return false;
		}
		return true;
	}

	public void onClickPurchaseAmmo()
	{
		// Needs at least 50 coins. Each purchase costs 50 coins for 1 round.
		if(SecurePlayerPrefs.GetInt("coins") >= 50)
		{
			SecurePlayerPrefs.SetInt("coins",SecurePlayerPrefs.GetInt("coins") - 50);
			// Coins and ammo are both saved first, then the in-memory count and both labels are
			// updated to match.
			SecurePlayerPrefs.SetInt("ammoCount",SecurePlayerPrefs.GetInt("ammoCount")+1);
			ammoCount++;
			GameObject.Find("noOfAmmo").GetComponent<Text>().text = ""+ammoCount;
			carSelection.updateCoinText();
		}
	}

	public void onClickGunsScreen()
	{
		ToGunsScreenTransition = true;
	}
	
	public void onClickCarsScreen()
	{
		// The gun is committed only when leaving for the car screen; gameplay reads whatever
		// gunSelected holds at load time.
		gunSelected = gunNames[selectedGun];
		ToCarsScreenTransition = true;
	}
	
	public void nextGun()
	{
		if(selectedGun < gunNames.Length-1 && selectedGun == gunOnScreen)
		{
			transitionState = 0;
			selectedGun++;
			updateSelectedGunDetails();
		}

	}
	
	public void previousGun()
	{
		if(selectedGun > 0 && selectedGun == gunOnScreen)
		{
			transitionState = 0;
			selectedGun--;
			updateSelectedGunDetails();
		}
		
	}


	void updateSelectedGunDetails()
	{
		damageBar.GetComponent<Slider>().value = gunDamage[selectedGun];
		GameObject.Find("selectedGunName").GetComponent<Text>().text = gunNames[selectedGun];
		
		// Uses the same button rules as the car screen, keeping selectedGun inside gunNames.
		if(selectedGun == 0)
		{
			peviousButton.interactable = false;
			nextButton.interactable = true;
		}
		else if(selectedGun == gunNames.Length-1)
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
