using System.Collections.Generic;
using UnityEngine;

public class DataMgr : MonoBehaviour
{
	public enum BattleType
	{
		NONE,
	}

	/// <summary>The kind of battle being prepared; NONE when none is.</summary>
	public BattleType m_BattleType;

	/// <summary>The player's own decks by deck id.</summary>
	public Dictionary<int, DeckData> m_CustomDeckDataDict = new Dictionary<int, DeckData>();

	/// <summary>The player's deck of that id, or null when there is none.</summary>
	public DeckData GetCustomDeck_UsingDeckId(int deckId)
	{
		DeckData deck;
		return m_CustomDeckDataDict.TryGetValue(deckId, out deck) ? deck : null;
	}
}
