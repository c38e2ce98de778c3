/*
 * Stores one deck's id, class, name, sleeve, completeness, availability and card id list, each set
 * through its own setter; only the name can be read back.
 */
using System.Collections.Generic;

public class DeckData
{
	private int m_DeckID;
	private int m_DeckClassID;
	private string m_DeckName = string.Empty;
	private int m_DeckSleeveID;
	private bool m_IsComplete;
	private bool m_IsAvailable;
	private List<int> m_CardIdList = new List<int>();

	public DeckData(int deckId = 0)
	{
		m_DeckID = deckId;
	}

	public string GetDeckName()
	{
		return m_DeckName;
	}

	public void SetDeckClassID(int classId)
	{
		m_DeckClassID = classId;
	}

	public void SetDeckName(string name)
	{
		m_DeckName = name;
	}

	public void SetDeckSleeveID(int sleeveId)
	{
		m_DeckSleeveID = sleeveId;
	}

	public void SetDeckIsComplete(bool isComplete)
	{
		m_IsComplete = isComplete;
	}

	public void SetDeckIsAvailable(bool isAvailable)
	{
		m_IsAvailable = isAvailable;
	}

	/// <summary>
	/// Keeps the caller's list itself, not a copy, so later edits to that list show up in this
	/// deck.
	/// </summary>
	public void SetCardIdList(List<int> cardIdList)
	{
		m_CardIdList = cardIdList;
	}
}
