/*
 * Stores int and bool settings in PlayerPrefs under string keys; bools are kept as 1 or 0, and
 * each write saves PlayerPrefs at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Wizard
{
	/// <summary>
	/// The player's saved settings, over PlayerPrefs.
	/// </summary>
	public static class PlayerPrefsWrapper
	{
		public const string SIMPLE_STAGE = "SIMPLE_STAGE";
		public const string VIDEOHOSTING_FLAGS = "VIDEOHOSTING_FLAGS";

		private static readonly Dictionary<string, int> s_Defaults = new Dictionary<string, int>()
		{
			{ VIDEOHOSTING_FLAGS, VideoHostingUtil.VIDEOHOSTING_OPTION_DEFAULT },
		};

		public static bool GetBool(string key)
		{
			return GetValue(key) != 0;
		}

		public static void SetBool(string key, bool value)
		{
			SetValue(key, value ? 1 : 0);
		}

		public static int GetValue(string key)
		{
			int defaultValue;
			// For a key not in s_Defaults, TryGetValue leaves defaultValue at 0, so an unsaved key
			// that is not listed reads as 0, or false.
			s_Defaults.TryGetValue(key, out defaultValue);
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetValue(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
}
