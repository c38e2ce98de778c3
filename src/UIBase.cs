using UnityEngine;

/// <summary>
/// The base of the game's pages: it holds the page's buttons in groups, in the order the page's
/// prefab lists them.
/// </summary>
public class UIBase : MonoBehaviour
{
	[SerializeField]
	protected NguiObjs[] m_ButtonList;

	public NguiObjs[] GetButtonList()
	{
		return m_ButtonList;
	}
}
