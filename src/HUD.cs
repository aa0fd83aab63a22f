using UnityEngine;

/// <summary>
/// GamePlay overlay. screenTap is "" until the on-screen controls set "Left" or "Right".
/// </summary>
public class HUD : MonoBehaviour {
	public static string screenTap = "";

	/// <summary>
	/// Credits one coin to the saved "coins" balance that the car screen shows and the shop spends.
	/// </summary>
	public static void increaseCoinCollected()
	{
		SecurePlayerPrefs.SetInt("coins", SecurePlayerPrefs.GetInt("coins")+1);
	}
}
