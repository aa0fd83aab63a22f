using UnityEngine;

/// <summary>
/// On the cars' wheels; enemies lose it.
/// </summary>
public class tireCollision : MonoBehaviour {
}
