using UnityEngine;

namespace Wizard.DeckCardEdit
{
	/// <summary>
	/// The deck card editor. The screen that opens it says with these statics how the deck starts.
	/// </summary>
	public class DeckCardEditUI : MonoBehaviour
	{
		/// <summary>The deck the new deck starts as a copy of; null for an empty deck.</summary>
		public static DeckData CopySrcDeckData;

		/// <summary>Whether the deck was built from a deck code.</summary>
		public static bool IsCreatedByBuilder;

		/// <summary>Whether the deck is to be built automatically.</summary>
		public static bool IsCreateAuto;
	}
}
