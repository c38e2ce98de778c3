using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wizard;

public class DataMgr : MonoBehaviour
{
	/// <summary>The default decks by deck id.</summary>
	public Dictionary<int, DeckData> m_DefaultDeckDataDict = new Dictionary<int, DeckData>();

	private Dictionary<int, ClassCharaPrm> m_ClassPrmDict = new Dictionary<int, ClassCharaPrm>();

	/// <summary>Builds the default decks and the class characters from the master data; the boot calls it.</summary>
	public void SetupFromMasterData()
	{
		MasterDataManager master = MasterDataManager.instance;
		m_DefaultDeckDataDict.Clear();
		foreach (Dictionary<string, string> row in master.masterDefaultDeck.rows)
		{
			int deckId = int.Parse(row["deck_id"]);
			DeckData deck = new DeckData(deckId);
			deck.SetDeckClassID(int.Parse(row["class_id"]));
			deck.SetDeckName(row["deck_name"]);
			deck.SetDeckSleeveID(int.Parse(row["sleeve_id"]));
			// Default decks are prebuilt: complete and available.
			deck.SetDeckIsComplete(true);
			deck.SetDeckIsAvailable(true);
			deck.SetCardIdList(row["card_ids"].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList());
			m_DefaultDeckDataDict.Add(deckId, deck);
		}
		m_ClassPrmDict.Clear();
		foreach (Dictionary<string, string> row in master.masterClassCharaMaster.rows)
		{
			m_ClassPrmDict.Add(int.Parse(row["class_id"]), new ClassCharaPrm((CardBasePrm.ClanType)Enum.Parse(typeof(CardBasePrm.ClanType), row["clan"])));
		}
	}

	/// <summary>The class character of a class id (throws for an id the master data lacks).</summary>
	public ClassCharaPrm GetAllClassPrm(int classId)
	{
		return m_ClassPrmDict[classId];
	}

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
