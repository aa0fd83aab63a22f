/*
 * Damageable object. Each bullet trigger subtracts a hit power set by the selected gun, destroys
 * the bullet and flashes the sprite red. At zero health it refills and moves 50 units behind the
 * screen start; for a rear wheel it moves the parent instead.
 */
using UnityEngine;

public class objectHealth : MonoBehaviour {

	public float totalHealth;
	float health;
	SpriteRenderer thisRenderer;
	bool isHit, isIncreasing = true;
	float hitPower, colorTimer;
	
	void Start ()
	{
		// Riffle gives 1, Machine Gun 2 and Bazooka 3; any other name leaves hitPower at 0.
		if(gunsSelection.gunSelected == "Riffle")
			hitPower = 1f;
		else if(gunsSelection.gunSelected == "Machine Gun")
			hitPower = 2f;
		else if(gunsSelection.gunSelected == "Bazooka")
			hitPower = 3f;

		thisRenderer = GetComponent<SpriteRenderer>();
		health = totalHealth;
	}
	
	void Update () {
		if(isHit)
		{
			thisRenderer.material.SetColor("_Color", Color.Lerp(Color.white,Color.red,colorTimer));
			// colorTimer climbs just past 1 in about 0.1 s and then falls back below 0, giving one
			// white-red-white flash.
			if(isIncreasing)
			{
				colorTimer = colorTimer + Time.deltaTime*10;
				if(colorTimer > 1f)
					isIncreasing = false;
			}
			if(!isIncreasing)
			{
				colorTimer = colorTimer - Time.deltaTime*10;
				if(colorTimer < 0f)
					isHit = false;
			}
		}
		if(health <= 0)
		{
			health = totalHealth;
			if(name == "RearWheel")
				transform.parent.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, transform.position.y);
			else
				transform.position = new Vector2(CameraTracker.screenStartXcoordinate()-50, transform.position.y);
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "bullet")
		{
			isIncreasing = true;
			colorTimer = 0;
			isHit = true;
			// Each hit takes hitPower off health; at zero or below, Update refills it and moves
			// the object away.
			health = health - hitPower;
			Destroy(collider.gameObject);
		}
	}
}
