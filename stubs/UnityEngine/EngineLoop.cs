// Stand-in for the Unity engine's player loop: the frame driver (stand-in only) that runs Start,
// Update and coroutines, the main thread's context, the yield instructions, Time, and the object
// cloning behind Instantiate.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	/// <summary>Stand-in only: the host's frame driver.</summary>
	public static class EngineLoop
	{
		public const float DefaultDeltaTime = 1f / 60f;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

		sealed class Resume { public float time; public int frame; }

		sealed class EndOfFrame { }

		/// <summary>Like the engine's, the main thread's context runs what is posted to it at the next frame.</summary>
		sealed class MainThreadContext : SynchronizationContext
		{
			internal readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> m_Posted = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

			public override void Post(SendOrPostCallback d, object state) { m_Posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }
		}

		static readonly MainThreadContext s_Context = new MainThreadContext();

		/// <summary>The thread that drives the frames; engine calls from any other thread throw.</summary>
		internal static Thread MainThread;

		/// <summary>Runs one frame: Start for new behaviours, Update, then the coroutines.</summary>
		public static void Frame(float deltaTime = DefaultDeltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			MainThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(s_Context);
			while (s_Context.m_Posted.TryDequeue(out KeyValuePair<SendOrPostCallback, object> posted)) posted.Key(posted.Value);
			SceneManagement.SceneManager.RunPending();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.m_Started && mb.m_Awoken) mb.RunStart();
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.m_Started) MonoBehaviour.SendMessage(mb, "Update");
			}
			StepAll(false);
			StepAll(true);
			Coroutines.RemoveAll(c => c.m_Done);
		}

		/// <summary>Runs frames of the default length until the given game time has passed.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds - 0.0001f;
			while (Time.time < end) Frame();
		}

		/// <summary>Drops every object, coroutine, posted call, scene, cached asset, log line, time and pref.</summary>
		public static void Reset()
		{
			MainThread = Thread.CurrentThread;
			s_Context.m_Posted.Clear();
			foreach (GameObject go in Objects.ToArray()) Object.Destroy(go);
			Objects.Clear();
			Coroutines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			SceneManagement.SceneManager.Clear();
			Shader.s_Included.Clear();
			Debug.Logs.Clear();
			Application.OpenedURLs.Clear();
			Screen.SetResolution(1920, 1080, true);
		}

		/// <summary>Tells every behaviour that the application was paused or resumed.</summary>
		public static void ApplicationPause(bool pause)
		{
			foreach (MonoBehaviour mb in Behaviours()) MonoBehaviour.SendMessage(mb, "OnApplicationPause", pause);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.ToArray().Where(go => go.IsAlive && go.activeInHierarchy)
				.SelectMany(go => go.m_Components.OfType<MonoBehaviour>()).Where(mb => mb.enabled && mb.IsAlive).ToList();
		}

		static void StepAll(bool endOfFrame)
		{
			foreach (Coroutine co in Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				// Coroutines end here only when their owner is destroyed. One whose GameObject is
				// deactivated keeps stepping in this stub, unlike Unity, which stops a
				// GameObject's coroutines when it is deactivated.
				if (co.m_Owner == null) { co.m_Done = true; continue; }
				if ((co.m_Wait is EndOfFrame) != endOfFrame) continue;
				if (co.m_Wait is Resume r && (Time.time < r.time - 0.00001f || Time.frameCount <= r.frame)) continue;
				if (co.m_Wait is Coroutine inner && !inner.m_Done) continue;
				if (co.m_Wait is AsyncOperation op && !op.isDone) continue;
				Step(co);
			}
		}

		internal static void Step(Coroutine co)
		{
			co.m_Wait = null;
			while (co.m_Stack.Count > 0)
			{
				IEnumerator top = co.m_Stack.Peek();
				if (!top.MoveNext())
				{
					co.m_Stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds w) co.m_Wait = new Resume { time = Time.time + w.m_Seconds, frame = Time.frameCount };
				else if (current is WaitForEndOfFrame) co.m_Wait = new EndOfFrame();
				else if (current is Coroutine || current is AsyncOperation) co.m_Wait = current;
				else co.m_Wait = new Resume { time = Time.time, frame = Time.frameCount };
				return;
			}
			co.m_Done = true;
		}
	}

	/// <summary>Copies a GameObject hierarchy (or a component's) the way Instantiate does.</summary>
	internal static class Clone
	{
		internal static Object Copy(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the same object
			// in this stub, unlike Unity, whose Instantiate returns a new copy of it.
			if (src == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Shell(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			copy.AwakeHierarchy();
			return map[original];
		}

		static GameObject Shell(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, m_Active = src.m_Active };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.m_Children)
			{
				GameObject cc = Shell(child.gameObject, map);
				cc.transform.parent = go.transform;
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Like the engine, only serialized fields are copied; the stand-ins' own state is copied whole.
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType);
					if (serialized || t.Assembly == typeof(Object).Assembly) f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
				return na;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList nl = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) nl.Add(Remap(item, map));
				return nl;
			}
			// Other values, such as arrays of numbers or instances of serializable classes, end up
			// shared by reference between original and copy in this stub, whereas Unity gives the
			// copy its own copies of serialized data.
			return value;
		}
	}
}
