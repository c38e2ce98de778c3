using System.Collections.Generic;
using UnityEngine;

namespace Wizard
{
	/// <summary>
	/// The game's texts by key, from a text asset of "key<tab>text" lines.
	/// </summary>
	public class SystemText
	{
		private Dictionary<string, string> m_TextDict = new Dictionary<string, string>();

		public static SystemText Load(string path)
		{
			SystemText systemText = new SystemText();
			TextAsset asset = Resources.Load<TextAsset>(path);
			foreach (string line in asset.text.Split('\n'))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0)
				{
					systemText.m_TextDict[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r');
				}
			}
			return systemText;
		}

		/// <summary>The text of the key, or the key itself when the table has none.</summary>
		public string Get(string key)
		{
			string text;
			return m_TextDict.TryGetValue(key, out text) ? text : key;
		}

		/// <summary>The text of the key with {0}, {1}, .. filled from args.</summary>
		public string Get(string key, string[] args)
		{
			return string.Format(Get(key), args);
		}
	}
}
