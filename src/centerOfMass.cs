/*
 * Applies the inspector-set center of mass to the Rigidbody2D once, then removes this component.
 */
using UnityEngine;

public class centerOfMass : MonoBehaviour {

	public Vector2 centerMass;

	void Start () {
		GetComponent<Rigidbody2D>().centerOfMass = centerMass;
		Destroy(this);
	}

}
