using UnityEngine;

/// <summary>
/// On the GamePlay camera. It follows trackingObject on x, which starts as the chosen car, and gives
/// the world x of the screen edges at the cars' depth of 12.
/// </summary>
public class CameraTracker : MonoBehaviour {
	public static Transform trackingObject;

	void Start () {
		trackingObject = GameObject.Find(carSelection.carSelected).transform;
	}

	void Update () {
		transform.position = new Vector3(trackingObject.position.x, transform.position.y, transform.position.z);
	}

	public static float screenStartXcoordinate()
	{
		return Camera.main.ViewportToWorldPoint(new Vector3(0,1,12)).x;
	}

	public static float screenEndXcoordinate()
	{
		return Camera.main.ViewportToWorldPoint(new Vector3(1,1,12)).x;
	}

	public static void rotateCamera(float angle)
	{
		Camera.main.transform.rotation = Quaternion.Euler(0,0,angle);
	}
}
