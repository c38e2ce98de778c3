// Stand-in for the NGUI plug-in's controls and events: UIButton, UIToggle, UIInput,
// UIEventListener, EventDelegate and NGUITools. A click is the "OnClick" message NGUI's camera
// sends to the object under the pointer; UICamera.Click (stand-in only) sends it as a player's
// tap would, and a disabled button receives none.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private Callback m_Callback;

	public EventDelegate(Callback call)
	{
		m_Callback = call;
	}

	public void Execute()
	{
		if (m_Callback != null) m_Callback();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) del.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (!isEnabled) return;
		EventDelegate.Execute(onClick);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private bool m_Value;

	/// <summary>Setting a new value runs onChange, with current set to this toggle.</summary>
	public bool value
	{
		get { return m_Value; }
		set
		{
			if (m_Value == value) return;
			m_Value = value;
			UIToggle previous = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = previous;
		}
	}

	void OnClick()
	{
		value = !value;
	}
}

public class UIInput : MonoBehaviour
{
	public enum KeyboardType
	{
		Default,
	}

	public List<EventDelegate> onChange = new List<EventDelegate>();
	public UILabel label;
	public int characterLimit;
	public KeyboardType keyboardType;
	private string m_Value = "";

	/// <summary>What is typed: cut to characterLimit, shown on the label, then onChange runs.</summary>
	public string value
	{
		get { return m_Value; }
		set
		{
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (m_Value == value) return;
			m_Value = value;
			if (label != null) label.text = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}
}

/// <summary>Stand-in only: sends a player's tap to an object.</summary>
public static class UICamera
{
	public static void Click(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled) return;
		go.SendMessage("OnClick");
	}
}
