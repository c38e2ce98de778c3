using UnityEngine;

/// <summary>
/// The NGUI parts of a view, by kind, in the order the view's prefab lists them.
/// </summary>
public class NguiObjs : MonoBehaviour
{
	public UILabel[] labels;
	public UIButton[] buttons;
	public UIToggle[] toggles;
}
