/*
 * Runs the plane pickup ride. When the player's car touches the plane, OnTriggerEnter2D freezes
 * and shrinks the car, points the camera at the plane and gathers every coins-tagged object. For 5
 * seconds FixedUpdate carries the car with the plane and steers by tap or arrow key, while Update
 * lays the coins out ahead and drains powerBar. After that the car is restored and released, and
 * the plane flies off with its colliders off. At 7 seconds the plane is stopped and parked behind
 * the screen with its colliders back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class plane : MonoBehaviour {

	bool isFlying ;
	Rigidbody2D planeRigidbody2D;
	GameObject car;
	GameObject[] coins;
	/// <summary>
	/// Static and reset in Start; true from boarding until the plane is parked at 7 seconds.
	/// </summary>
	public static bool colliderDisabled;
	float planeSpeed = 40f, timer;
	Slider powerBar;
	int coinRowLength, coinYcoord;
	float lastCoinXcoord;

	void Start () {
		powerBar = GameObject.Find("powerBar").GetComponent<Slider>();
		colliderDisabled = false;
		planeRigidbody2D = GetComponent<Rigidbody2D>();
		car = GameObject.Find(carSelection.carSelected);
	}
	
	void Update () {
		if(isFlying)
		{
			// Drains over the fixed 5-second flight; at 2 seconds this gives 60.
			powerBar.value = 100 - (Time.time - timer)*100/5;
			coinsManager();
		}
		if(colliderDisabled && (Time.time - timer) > 7)
		{
			colliderDisabled = false;
			planeRigidbody2D.velocity = new Vector2(0,0);
			transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, -3);
			foreach(Collider2D collider in GetComponentsInChildren<Collider2D>())
			{
				collider.enabled = true;
			}
		}
		if(isFlying && (Time.time - timer) > 5)
		{
			foreach(GameObject coin in coins)
			{
				coin.GetComponent<Rigidbody2D>().isKinematic = false;
				coin.transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-10, 0);
			}
			GetComponentInChildren<Animator>().SetBool("isFlying",false);
			isFlying = false;
			planeRigidbody2D.velocity = new Vector2(planeSpeed,0);
			CameraTracker.trackingObject = car.transform;
			foreach(Collider2D collider in GetComponentsInChildren<Collider2D>())
			{
				collider.enabled = false;
			}
			car.transform.rotation = Quaternion.identity;
			// Undoes the divide by 10 done on boarding.
			car.transform.localScale = car.transform.localScale*10;
			carMovement.speedMultiplier = 1f;
			car.GetComponent<Rigidbody2D>().isKinematic = false;

		}
	}

	void FixedUpdate()
	{
		if(isFlying)
		{
			car.transform.position = new Vector2(transform.position.x-4, transform.position.y);
			// The plane climbs at 10 for the first 0.8 s, then holds level unless steered.
			if((Time.time - timer) > 0.8f)
				planeRigidbody2D.velocity = new Vector2(planeSpeed,0);
			else
				planeRigidbody2D.velocity = new Vector2(planeSpeed,10);
			if(HUD.screenTap == "Left" || Input.GetKey(KeyCode.LeftArrow))
			{
				planeRigidbody2D.velocity = new Vector2(planeRigidbody2D.velocity.x, 10);
			}
			else if(HUD.screenTap == "Right" || Input.GetKey(KeyCode.RightArrow))
			{
				// Steering down stops working at or below y -3.
				if(transform.position.y > -3)
					planeRigidbody2D.velocity = new Vector2(planeRigidbody2D.velocity.x, -10);
			}
		}
	}

	void coinsManager()
	{
		// Every 10 coins a new row height of 0, 3 or 6 is picked; setting the count to 10 on
		// boarding forces a pick before the first coin.
		if(coinRowLength >= 10)
		{
			coinYcoord = Random.Range(0,3)*3;
			coinRowLength = 0;
		}
		for(int i=0; i<coins.Length; i++)
		{
			if(coins[i].transform.position.x < CameraTracker.screenStartXcoordinate()-2)
			{
				coinRowLength++;
				// Each coin that leaves the left of the screen is moved 4 units past the last one
				// placed, so the coins form a continuous line ahead.
				lastCoinXcoord = lastCoinXcoord + 4;
				coins[i].transform.position = new Vector2(lastCoinXcoord, coinYcoord);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(!isFlying && collider.name == carSelection.carSelected)
		{
			collider.GetComponent<Rigidbody2D>().isKinematic = true;
			CameraTracker.trackingObject = transform;
			coins = GameObject.FindGameObjectsWithTag("coins");
			coinRowLength = 10;
			lastCoinXcoord = CameraTracker.screenEndXcoordinate();
			foreach(GameObject coin in coins)
			{
				coin.GetComponent<Rigidbody2D>().isKinematic = true;
				coin.transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-10, 0);
			}
			timer = Time.time;
			// The multiply by 10 at the end of the flight restores this.
			collider.transform.localScale = collider.transform.localScale/10;
			colliderDisabled = true;
			carMovement.speedMultiplier = 0f;
			GetComponentInChildren<Animator>().SetBool("isFlying",true);
			isFlying = true;
		}
	}
}
