/*
 * Runs once on each car object at load and then removes itself. The car named as carSelected
 * becomes the player: it gets the audio listener and gun-named weapon and bullet sprites, loses
 * its enemy and health scripts, and moves to layer 13. Every other car becomes a kinematic shell,
 * loses its player-only parts and moves to layer 10 with tag Fast Ring.
 */
using UnityEngine;

public class playerCarManagement : MonoBehaviour {
	void Awake () {
		if(name == carSelection.carSelected)
		{
			gameObject.AddComponent<AudioListener>();
			// The sprite paths come from gunSelected, for example Weapons/Bazooka and
			// Ammo/Bazooka.
			GameObject.Find(name+"/weapon").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Weapons/"+gunsSelection.gunSelected);
			GameObject.Find("bullet").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Ammo/"+gunsSelection.gunSelected);
			transform.position = Vector2.zero;
			Destroy(GetComponent<enemyCars>());
			foreach(objectHealth healthScript in GetComponentsInChildren<objectHealth>())
			{
				Destroy(healthScript);
			}
			tag = "Untagged";
			// Passing true includes inactive children, so the whole hierarchy changes layer.
			foreach(Transform child in GetComponentsInChildren<Transform>(true))
			{
				child.gameObject.layer = 13;
			}
		}
		else
		{
			Destroy(GetComponent<Animator>());
			GetComponent<Rigidbody2D>().isKinematic = true;
			foreach(tireCollision script in GetComponentsInChildren<tireCollision>())
			{
				Destroy(script);
			}
			Destroy(GameObject.Find(name+"/weapon"));
			Destroy(GameObject.Find(name+"/thrusters"));
			Destroy(GameObject.Find(name+"/groundCheck"));
			Destroy(GetComponent<carMovement>());
			tag = "Fast Ring";
			foreach(Transform child in GetComponentsInChildren<Transform>(true))
			{
				child.gameObject.layer = 10;
			}
		}
		Destroy(this);
	}
}
