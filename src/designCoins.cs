/*
 * Handles a coin that respawns at a random height. On pickup it plays a sound, shrinks to nothing,
 * disables its collider and counts the coin. Once its parent group has scrolled past the camera's
 * left edge, the coin reappears at its start height plus the new offset.
 */
using UnityEngine;

public class designCoins : MonoBehaviour {

	Transform designCoinsGroup;
	/// <summary>
	/// Static, so every instance shares one random offset, and each Start resets it to 2.
	/// </summary>
	static float yCoord;
	float initialYcoord;
	bool scaleFixed = true;
	void Start () {
		yCoord = 2f;
		initialYcoord = transform.position.y;
		transform.position = new Vector2(transform.position.x, initialYcoord+yCoord);
		designCoinsGroup = GameObject.Find("designCoins").transform;
	}


	void Update () {
		if(!scaleFixed)
		{
			// The group's x plus 5 must lie left of the screen start before the coin is restored.
			if(designCoinsGroup.position.x+5 < CameraTracker.screenStartXcoordinate())
			{
				scaleFixed = true;
				transform.position = new Vector2(transform.position.x, initialYcoord+yCoord);
				transform.localScale = new Vector2(0.3f, 0.3f);
				GetComponent<Collider2D>().enabled = true;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.name == "FrontWheel" || collider.name == "RearWheel" || collider.name == carSelection.carSelected || collider.name == "Plane")
		{
			yCoord = Random.Range(0f, 2.5f);
			GetComponent<AudioSource>().Play();
			GetComponent<Collider2D>().enabled = false;
			transform.localScale = Vector2.zero;
			scaleFixed = false;
			HUD.increaseCoinCollected();
		}
	}
}
