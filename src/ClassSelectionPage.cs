using UnityEngine;

/// <summary>
/// The class selection screen; m_Mode says what the chosen class is for.
/// </summary>
public class ClassSelectionPage : MonoBehaviour
{
	public enum eMode
	{
		None,
		DeckEdit,
	}

	public static eMode m_Mode;
}
