// Stand-in for the PlayerPrefsX helper (an outside asset, not here): a flag is kept in PlayerPrefs
// as 1 or 0.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}

	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt (name) == 1;
	}
}
