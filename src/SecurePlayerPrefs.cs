using UnityEngine;

/// <summary>
/// Saved ints, kept through PlayerPrefs. Init readies it once per run; a key never set reads 0.
/// </summary>
public class SecurePlayerPrefs {
	static bool initialized;

	public static bool isInitialized()
	{
		return initialized;
	}

	public static void Init()
	{
		initialized = true;
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
