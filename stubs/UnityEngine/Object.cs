// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the lifecycle messages that EngineLoop drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		internal bool IsAlive { get { return !m_Destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_Destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_Destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && m_Destroyed); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj)
		{
			if (System.Threading.Thread.CurrentThread != EngineLoop.MainThread) throw new InvalidOperationException("Destroy can only be called from the main thread.");
			if (obj == null) return;
			// Destruction happens at once here, including OnDestroy and removal from the
			// hierarchy, unlike Unity, which delays actual destruction until after the current
			// Update loop.
			if (obj is GameObject go) go.DestroyHierarchy();
			else if (obj is Component c) c.DestroyComponent();
			else obj.m_Destroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			return Clone.Copy(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone.Copy(original);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in EngineLoop.Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		internal virtual void DestroyComponent()
		{
			if (m_Destroyed) return;
			m_GameObject.m_Components.Remove(this);
			m_Destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal MonoBehaviour m_Owner;
		internal object m_Wait;
		internal bool m_Done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { m_Owner = this };
			co.m_Stack.Push(routine);
			EngineLoop.Step(co);
			if (!co.m_Done) EngineLoop.Coroutines.Add(co);
			return co;
		}

		internal override void DestroyComponent()
		{
			if (m_Destroyed) return;
			foreach (Coroutine co in EngineLoop.Coroutines.Where(c => c.m_Owner == this)) co.m_Done = true;
			if (m_Awoken) SendMessage(this, "OnDestroy");
			base.DestroyComponent();
		}

		internal static MethodInfo FindMessage(Type type, string name, Type[] args)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
				if (m != null) return m;
			}
			return null;
		}

		internal static object SendMessage(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = FindMessage(target.GetType(), name, args.Select(a => a.GetType()).ToArray());
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		internal void Awake()
		{
			if (m_Awoken) return;
			m_Awoken = true;
			SendMessage(this, "Awake");
		}

		internal void RunStart()
		{
			m_Started = true;
			if (SendMessage(this, "Start") is IEnumerator routine) StartCoroutine(routine);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_IsAsset;
		internal bool m_DontDestroy;
		Transform m_Transform;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			m_IsAsset = isAsset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!isAsset) EngineLoop.Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && !m_IsAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			m_Active = value;
			// Activation here only runs Awake on behaviours not yet awoken. This stub never sends
			// OnEnable or OnDisable, which Unity sends when a GameObject is activated or
			// deactivated.
			if (activeInHierarchy) AwakeHierarchy();
		}

		internal void AwakeHierarchy()
		{
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray()) mb.Awake();
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.AwakeHierarchy();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_Type) == null) AddComponent(req.m_Type);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Awake();
			return c;
		}

		public Component GetComponent(Type type)
		{
			return m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && c.IsAlive);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.m_Active) return;
			list.AddRange(go.m_Components.OfType<T>());
			foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, list, includeInactive);
		}

		public void SendMessage(string methodName)
		{
			// A message that no behaviour handles is ignored silently here, whereas Unity's
			// SendMessage by default reports an error when no receiver is found.
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray()) MonoBehaviour.SendMessage(mb, methodName);
		}

		public static GameObject Find(string name)
		{
			return EngineLoop.Objects.FirstOrDefault(go => go.IsAlive && go.activeInHierarchy && (go.name == name || go.transform.Path == name || go.transform.Path.EndsWith("/" + name)));
		}

		internal void DestroyHierarchy()
		{
			if (m_Destroyed) return;
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.DestroyHierarchy();
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is Transform)) c.DestroyComponent();
			}
			if (transform.parent != null) transform.parent.m_Children.Remove(transform);
			m_Destroyed = true;
			transform.m_Destroyed = true;
			EngineLoop.Objects.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				// Re-parenting keeps localPosition, so the world position moves with the new
				// parent, unlike Unity's parent setter, which keeps the world position.
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null) value.m_Children.Add(this);
				if (gameObject.activeInHierarchy) gameObject.AwakeHierarchy();
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public Vector3 position
		{
			// World position here is the sum of local positions up the chain, ignoring parent
			// rotation and scale, which Unity's position applies.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		internal string Path { get { return m_Parent == null ? name : m_Parent.Path + "/" + name; } }

		/// <summary>Finds a child by name, or by a path such as "a/b" below this transform.</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}
}
