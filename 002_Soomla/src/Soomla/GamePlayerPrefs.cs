using UnityEngine;

namespace Soomla {
	/// <summary>
	/// The game's saved values, kept in the engine's PlayerPrefs.
	/// </summary>
	public class GamePlayerPrefs {

		public static int GetInt(string key, int defaultValue) {
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
}
