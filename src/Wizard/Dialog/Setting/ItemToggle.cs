/*
 * Runs one settings row made of title and state labels, a UIToggle and change callbacks. Awake
 * registers OnChange with the toggle. Each value change then resets the state label to the on or
 * off text and runs the callbacks in the order they were added, unless SetValue is in the middle
 * of a write with isInit set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Wizard.Dialog.Setting
{
	/// <summary>
	/// A setting row with a title, an on/off switch and the text of its state.
	/// </summary>
	public class ItemToggle : MonoBehaviour
	{
		[SerializeField]
		private UILabel m_TitleLabel;

		[SerializeField]
		private UILabel m_StateLabel;

		[SerializeField]
		private UIToggle m_Toggle;

		[SerializeField]
		private GameObject m_SeparatorLine;

		private string m_OnText = "";
		private string m_OffText = "";
		private bool m_IsInit;
		private List<Action> m_ChangeCallbacks = new List<Action>();

		void Awake()
		{
			m_Toggle.onChange.Add(new EventDelegate(OnChange));
		}

		public void SetTitleLabel(string title)
		{
			m_TitleLabel.text = title;
		}

		/// <summary>
		/// Reads the toggle's current value, so the label matches whether this runs before or after
		/// SetValue.
		/// </summary>
		public void SetStateText(string onText, string offText)
		{
			m_OnText = onText;
			m_OffText = offText;
			m_StateLabel.text = GetValue() ? m_OnText : m_OffText;
		}

		/// <summary>Sets the switch; with isInit the change callbacks are not run.</summary>
		public void SetValue(bool value, bool isInit)
		{
			m_IsInit = isInit;
			m_Toggle.value = value;
			m_StateLabel.text = value ? m_OnText : m_OffText;
			// Cleared right after the write, so any later change runs the callbacks again.
			m_IsInit = false;
		}

		public bool GetValue()
		{
			return m_Toggle.value;
		}

		public void AddChangeCallback(Action callback)
		{
			m_ChangeCallbacks.Add(callback);
		}

		public void SetActive_SeparatorLine(bool isActive)
		{
			m_SeparatorLine.SetActive(isActive);
		}

		private void OnChange()
		{
			m_StateLabel.text = GetValue() ? m_OnText : m_OffText;
			if (m_IsInit)
			{
				return;
			}
			foreach (Action callback in m_ChangeCallbacks)
			{
				callback();
			}
		}
	}
}
