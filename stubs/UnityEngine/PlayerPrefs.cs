// Stand-in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.txt in the working folder, one
// key=value a line, read once a run and written on each change, so saved data lasts from run to run.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		private static Dictionary<string, string> prefs = PlayerPrefs.Load();

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(PlayerPrefs.file))
			{
				foreach (string line in File.ReadAllLines(PlayerPrefs.file))
				{
					int split = line.IndexOf('=');
					if (split > 0)
					{
						prefs[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
			return prefs;
		}

		public static string GetString(string key)
		{
			return PlayerPrefs.prefs.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static int GetInt(string key)
		{
			int.TryParse(PlayerPrefs.GetString(key), out int value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float.TryParse(PlayerPrefs.GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
			return value;
		}

		public static void SetString(string key, string value)
		{
			// The game sets some prefs every frame, so the file is written only when one changes.
			if (PlayerPrefs.prefs.TryGetValue(key, out string old) && old == value)
			{
				return;
			}
			PlayerPrefs.prefs[key] = value;
			File.WriteAllLines(PlayerPrefs.file, PlayerPrefs.prefs.Select((KeyValuePair<string, string> pref) => pref.Key + "=" + pref.Value));
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetString(key, value.ToString());
		}
	}
}
