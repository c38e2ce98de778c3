// Stand-in for the NGUI plug-in's widgets and panels: UIWidget, UILabel and UIPanel keep what the
// game sets on them (text, colour, pivot, depth, enabled); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Pivot pivot = Pivot.Center;
	public Color color = Color.white;

	/// <summary>The panel that draws this widget: the nearest UIPanel on it or above it.</summary>
	public UIPanel panel
	{
		get
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				UIPanel p = t.gameObject.GetComponent<UIPanel>();
				if (p != null) return p;
			}
			return null;
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}
