using System;
using UnityEngine;

/// <summary>
/// A dialog of up to three buttons with a title, a text, an optional input area and an optional
/// object of the caller's. A button runs its action, calls its return message on the target, then
/// closes the dialog; closing runs OnCloseStart, then OnClose.
/// </summary>
public class DialogBase : MonoBehaviour
{
	public enum ButtonLayout
	{
		OkBtn,
		BlueBtn_CancelBtn,
	}

	public enum Size
	{
		S,
		M,
		L,
	}

	[SerializeField]
	private UILabel m_TitleLabel;

	[SerializeField]
	private UILabel m_TextLabel;

	/// <summary>Buttons 1 to 3, then the close button.</summary>
	[SerializeField]
	private UIButton[] m_Buttons;

	[SerializeField]
	private UIButton m_FadeButton;

	[SerializeField]
	private GameObject m_ObjRoot;

	[SerializeField]
	private UIWidget m_Frame;

	public NguiObjs InputAreaObjs;

	public Action OnCloseStart;
	public Action OnClose;
	public Action onCloseWithoutSelect;
	public Action onPushButton1;
	public Action onPushButton2;

	private bool m_CanClose = true;
	private GameObject m_ReturnTarget;
	private string[] m_ReturnMsgs = new string[4];

	void Awake()
	{
		for (int i = 0; i < m_Buttons.Length; i++)
		{
			int index = i;
			m_Buttons[i].onClick.Add(new EventDelegate(() => OnPushButton(index)));
		}
		m_FadeButton.onClick.Add(new EventDelegate(() => OnPushButton(3)));
	}

	public void SetTitleLabel(string title)
	{
		m_TitleLabel.text = title;
	}

	/// <summary>Shows the text, centred or aligned to the left.</summary>
	public void SetText(string text, bool isLeftAligned = false)
	{
		m_TextLabel.text = text;
		m_TextLabel.pivot = isLeftAligned ? UIWidget.Pivot.Left : UIWidget.Pivot.Center;
	}

	public void SetButtonLayout(ButtonLayout layout)
	{
		m_Buttons[1].gameObject.SetActive(layout == ButtonLayout.BlueBtn_CancelBtn);
		m_Buttons[2].gameObject.SetActive(false);
	}

	/// <summary>Sets the texts of buttons 1 to 3; a null text leaves that button's text.</summary>
	public void SetButtonText(string text1, string text2 = null, string text3 = null)
	{
		string[] texts = { text1, text2, text3 };
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] != null)
			{
				m_Buttons[i].GetComponentInChildren<UILabel>().text = texts[i];
			}
		}
	}

	/// <summary>Disables buttons 1 to 3 and the close button; a disabled button does nothing.</summary>
	public void SetButtonDisable(bool disable1, bool disable2, bool disable3, bool disable4)
	{
		bool[] disables = { disable1, disable2, disable3, disable4 };
		for (int i = 0; i < disables.Length; i++)
		{
			m_Buttons[i].isEnabled = !disables[i];
		}
	}

	public void SetPanelDepth(int depth)
	{
		GetComponent<UIPanel>().depth = depth;
	}

	public void SetSize(Size size)
	{
		m_Frame.transform.localScale = size == Size.S ? new Vector3(0.75f, 0.75f, 1f) : size == Size.L ? new Vector3(1.25f, 1.25f, 1f) : Vector3.one;
	}

	/// <summary>Shows the caller's object inside the dialog.</summary>
	public void SetObj(GameObject obj)
	{
		obj.transform.parent = m_ObjRoot.transform;
		obj.transform.localPosition = Vector3.zero;
	}

	/// <summary>Whether a tap outside the dialog closes it.</summary>
	public void SetFadeButtonEnabled(bool isEnabled)
	{
		m_FadeButton.isEnabled = isEnabled;
	}

	/// <summary>Whether the dialog can be closed without a choice.</summary>
	public void CloseOnOff(bool isOn)
	{
		m_CanClose = isOn;
		m_Buttons[3].gameObject.SetActive(isOn);
	}

	/// <summary>
	/// Names the methods of the target that buttons 1 to 3 and the close button call; an empty
	/// name calls nothing.
	/// </summary>
	public void SetReturnMsg(GameObject target, string msgButton1, string msgButton2, string msgButton3, string msgClose)
	{
		m_ReturnTarget = target;
		m_ReturnMsgs = new string[] { msgButton1, msgButton2, msgButton3, msgClose };
	}

	private void OnPushButton(int index)
	{
		if (index == 3)
		{
			if (!m_CanClose)
			{
				return;
			}
			if (onCloseWithoutSelect != null)
			{
				onCloseWithoutSelect();
			}
		}
		else if (index == 0 && onPushButton1 != null)
		{
			onPushButton1();
		}
		else if (index == 1 && onPushButton2 != null)
		{
			onPushButton2();
		}
		if (m_ReturnTarget != null && !string.IsNullOrEmpty(m_ReturnMsgs[index]))
		{
			m_ReturnTarget.SendMessage(m_ReturnMsgs[index]);
		}
		Close();
	}

	public void Close()
	{
		if (OnCloseStart != null)
		{
			OnCloseStart();
		}
		Destroy(gameObject);
		if (OnClose != null)
		{
			OnClose();
		}
	}
}
