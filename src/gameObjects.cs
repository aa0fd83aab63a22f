/*
 * Handles power-ups and coin pickups. When the player's car touches a Nitros, Invinsible or
 * decreaseSpeed object, OnTriggerEnter2D applies the effect, hides the pickup's sprite and records
 * the start time. Update then drains powerBar from 100 to 0 over effectDuration and keeps the
 * hidden pickup at the screen's right edge. When time runs out it undoes the effect and moves the
 * pickup 50 units behind the screen start. Objects tagged coins are counted and sent behind the
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameObjects : MonoBehaviour {
	
	bool nitrosEnabled, invinsibleEnabled, decreaseSpeedEnabled;
	public float effectDuration;
	/// <summary>
	/// Time.time when the current effect started; all three effects on this component share it.
	/// </summary>
	float timer;
	Slider powerBar;
	GameObject nitro, invinsible, decreaseSpeed;
	
	void Start () {
		powerBar = GameObject.Find("powerBar").GetComponent<Slider>();
		nitro = GameObject.Find("Nitros");
		invinsible = GameObject.Find("Invinsible");
		decreaseSpeed = GameObject.Find("decreaseSpeed");
	}
	
	void Update () {
		if(nitrosEnabled)
		{
			// With effectDuration 5, after 2.5 seconds this gives 100 - 2.5*100/5 = 50.
			powerBar.value = 100 - (Time.time - timer)*100/effectDuration;
			if((Time.time - timer) > effectDuration)
			{
				// The pickup is parked 50 units left of the screen start with its sprite visible
				// again, and the camera tilt and speed multiplier go back to normal.
				nitro.transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, nitro.transform.position.y);
				nitro.GetComponent<SpriteRenderer>().enabled = true;
				nitrosEnabled = false;
				CameraTracker.rotateCamera(0);
				carMovement.speedMultiplier = 1f;
			}
			else
				nitro.transform.position = new Vector2(CameraTracker.screenEndXcoordinate(), nitro.transform.position.y);
		}
		
		if(decreaseSpeedEnabled)
		{
			powerBar.value = 100 - (Time.time - timer)*100/effectDuration;
			if((Time.time - timer) > effectDuration)
			{
				decreaseSpeed.transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, decreaseSpeed.transform.position.y);
				decreaseSpeed.GetComponent<SpriteRenderer>().enabled = true;
				decreaseSpeedEnabled = false;
				carMovement.speedMultiplier = 1f;
			}
			else
				decreaseSpeed.transform.position = new Vector2(CameraTracker.screenEndXcoordinate(), decreaseSpeed.transform.position.y);
		}
		
		if(invinsibleEnabled)
		{
			powerBar.value = 100 - (Time.time - timer)*100/effectDuration;
			if((Time.time - timer) > effectDuration)
			{
				// Re-enables collisions between layer 13, which playerCarManagement gives the
				// player car, and layers 10 and 12; layer 10 is the one it gives the other cars.
				Physics2D.IgnoreLayerCollision(13,10,false);
				Physics2D.IgnoreLayerCollision(13,12,false);
				GameObject.Find(carSelection.carSelected).GetComponent<Animator>().SetBool("invinsible",false);
				invinsible.transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, invinsible.transform.position.y);
				invinsible.GetComponent<SpriteRenderer>().enabled = true;
				invinsibleEnabled = false;
			}
			else
				invinsible.transform.position = new Vector2(CameraTracker.screenEndXcoordinate(), invinsible.transform.position.y);
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		// Matches either wheel, the car body by its selected name, or the plane.
		if(collider.name == "FrontWheel" || collider.name == "RearWheel" || collider.name == carSelection.carSelected || collider.name == "Plane")
		{
			if(tag == "coins")
			{
				GetComponent<AudioSource>().Play();
				// Setting gravity to zero and moving the coin behind the screen takes it out of
				// play.
				GetComponent<Rigidbody2D>().gravityScale = 0f;
				transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, 0);
				HUD.increaseCoinCollected();
			}
		}
		// Power-ups react only to the car body itself, not to its wheels or the plane.
		if(collider.name == carSelection.carSelected)
		{
			if(name == "Nitros")
			{
				nitro.GetComponent<SpriteRenderer>().enabled = false;
				nitrosEnabled = true;
				timer = Time.time;
				CameraTracker.rotateCamera(10);
				carMovement.speedMultiplier = 1.5f;
			}
			
			if(name == "Invinsible")
			{
				collider.GetComponent<Animator>().SetBool("invinsible",true);
				// Ignoring these layer pairs lets the player car pass through objects on layers 10
				// and 12 while the effect lasts.
				Physics2D.IgnoreLayerCollision(13,10,true);
				Physics2D.IgnoreLayerCollision(13,12,true);
				invinsible.GetComponent<SpriteRenderer>().enabled = false;
				timer = Time.time;
				invinsibleEnabled = true;
			}
			
			if(name == "decreaseSpeed")
			{
				decreaseSpeed.GetComponent<SpriteRenderer>().enabled = false;
				decreaseSpeedEnabled = true;
				timer = Time.time;
				carMovement.speedMultiplier = 0.7f;
			}
		}
	}
}
