// Stand-in for the Unity engine's scene loading: scenes are not written, so the host registers
// what each scene holds (stand-in only) and LoadSceneAsync builds it on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<AsyncOperation, Action>> s_Pending = new List<KeyValuePair<AsyncOperation, Action>>();

		/// <summary>Stand-in only: what loading the named scene creates.</summary>
		public static void Register(string sceneName, Action build) { s_Scenes[sceneName] = build; }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!s_Scenes.TryGetValue(sceneName, out Action build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			s_Pending.Add(new KeyValuePair<AsyncOperation, Action>(op, () =>
			{
				if (mode == LoadSceneMode.Single)
				{
					foreach (GameObject go in EngineLoop.Objects.ToArray().Where(g => g.transform.parent == null && !g.m_DontDestroy)) Object.Destroy(go);
				}
				build();
			}));
			return op;
		}

		/// <summary>A load requested in one frame reaches 0.9 on the next and completes on the one after.</summary>
		internal static void RunPending()
		{
			foreach (KeyValuePair<AsyncOperation, Action> p in s_Pending.ToArray())
			{
				if (p.Key.progress < 0.9f)
				{
					p.Key.progress = 0.9f;
					continue;
				}
				s_Pending.Remove(p);
				p.Value();
				p.Key.progress = 1f;
				p.Key.isDone = true;
			}
		}

		internal static void Clear()
		{
			s_Scenes.Clear();
			s_Pending.Clear();
		}
	}
}
