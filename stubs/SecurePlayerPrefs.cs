// Stand-in for the bought SecPlayerPrefs asset: its values are kept through PlayerPrefs under keys of their own.
using UnityEngine;

namespace SecPlayerPrefs
{
	public static class SecurePlayerPrefs
	{
		static string key(string name) => "secure." + name;
		public static int GetInt(string name, int defaultValue) => PlayerPrefs.GetInt(key(name), defaultValue);
		public static float GetFloat(string name, float defaultValue) => PlayerPrefs.GetFloat(key(name), defaultValue);
		public static string GetString(string name, string defaultValue) => PlayerPrefs.GetString(key(name), defaultValue);
		public static void SetInt(string name, int value) { PlayerPrefs.SetInt(key(name), value); }
		public static void SetFloat(string name, float value) { PlayerPrefs.SetFloat(key(name), value); }
		public static void SetString(string name, string value) { PlayerPrefs.SetString(key(name), value); }
		public static void Save() { PlayerPrefs.Save(); }
	}
}
