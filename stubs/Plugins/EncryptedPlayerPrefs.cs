// Stand-in for EncryptedPlayerPrefs (encrypted PlayerPrefs plug-in), written from this project's calls.
// Values go straight to the engine stand-in's PlayerPrefs; the encryption is not needed here.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static string GetString(string key, string defaultValue = "")
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}
}
