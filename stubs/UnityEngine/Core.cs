// Stand-in for the Unity engine's attributes, Debug (kept in a list the host can read) and
// PlayerPrefs (kept in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type;
		public RequireComponent(Type type) { m_Type = type; }
	}

	public static class Debug
	{
		/// <summary>Stand-in only: every line logged since the last EngineLoop.Reset.</summary>
		public static readonly List<string> Logs = new List<string>();

		public static void Log(object message) { Logs.Add(Convert.ToString(message)); }
		public static void LogError(object message) { Logs.Add("Error: " + message); }
		public static void Assert(bool condition) { if (!condition) Logs.Add("Assertion failed"); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return s_Values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static void DeleteAll() { s_Values.Clear(); }
		public static void Save() { }
	}
}
