// Stand-in for the Prime31 prefs plug-in: the values are kept in PlayerPrefs, so a key written by one
// is read by the other.
using UnityEngine;

public static class P31Prefs
{
	public static int getInt(string key) { return PlayerPrefs.GetInt(key); }
	public static void setInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static float getFloat(string key) { return PlayerPrefs.GetFloat(key); }
	public static void setFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
}
