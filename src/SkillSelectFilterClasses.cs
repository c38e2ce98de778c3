/*
 * Three selection filters decide how many cards a skill picks and which ones: all applicable
 * cards, a random subset, or a user-chosen count where Filtering passes every candidate through.
 * The random filter orders candidates by Index, caps the count at the number of candidates and
 * draws without replacement, recording the capped count for GetFilteredCount.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Wizard.Battle;

//選択UIで対象フィルター
// スキルを適用可能なカードを全て選択
public class SkillSelectAllFilter : ISkillSelectFilter
{
	public int CalcCount(SkillOptionValue option)
	{
		// Returns -1 instead of a count parsed from the option, unlike the other two filters.
		return -1;
	}

	public IEnumerable<BattleCardBase> Filtering(IEnumerable<BattleCardBase> cards, SkillOptionValue option)
	{
		return cards;
	}
}

// ランダムに選択するスキル
public class SkillRandomSelectFilter : ISkillSelectFilter
{
	readonly string m_countText;
	/// <summary>
	/// Set only inside Filtering; because that method is an iterator, this keeps its previous value
	/// until the result is first enumerated.
	/// </summary>
	int m_count;

	public SkillRandomSelectFilter(string randomCountText)
	{
		m_countText = randomCountText;
	}

	public int CalcCount(SkillOptionValue option)
	{
		return option.ParseInt(m_countText);
	}

	public int GetFilteredCount()
	{
		return m_count;
	}

	public IEnumerable<BattleCardBase> Filtering(IEnumerable<BattleCardBase> cards, SkillOptionValue option)
	{
		//見えている順番から選択
		m_count = CalcCount(option);
		cards = cards.OrderBy(x => x.Index);
		List<BattleCardBase> filterList = cards.ToList();
		BattleMgrBase battleMgr = BattleMgrBase.GetIns();

		//選択対象数は選択可能数以下にする
		m_count = Math.Min(m_count, filterList.Count);

		for (int i = 0; i < m_count; i++)
		{
			//ランダムドローの場合は抽選で引く
			int randomIndex = BattleMgrBase.isRandomDraw ? battleMgr.StableRandom(filterList.Count) : 0;
			BattleCardBase card = filterList[randomIndex];
			filterList.Remove(card);
			yield return card;
		}
	}

	//スキルがフィルタリングされない場合でも必要であれば利用できるように 
	public static IEnumerable<BattleCardBase> Filtering(int selectCount, IEnumerable<BattleCardBase> cards, BattleMgrBase battleMgr)
	{
		//Index順にソート
		cards = cards.OrderBy(x => x.Index);
		List<BattleCardBase> filterList = cards.ToList();
		List<BattleCardBase> ret = new List<BattleCardBase>();

		//選択対象数は選択可能数以下にする
		int count = Math.Min(selectCount, filterList.Count);

		for (int i = 0; i < count; i++)
		{
			// Unlike the instance method, this always draws through StableRandom and returns a
			// finished list; a selectCount above the candidate total returns every card.
			int randomIndex = battleMgr.StableRandom(filterList.Count);
			BattleCardBase card = filterList[randomIndex];
			filterList.Remove(card);
			ret.Add(card);
		}

		return ret;
	}
}

//ユーザー選択型スキル
public class SkillUserSelectFilter : ISkillSelectFilter
{
	private int m_count;

	public SkillUserSelectFilter(int count)
	{
		m_count = count;
	}

	public int CalcCount(SkillOptionValue option)
	{
		return m_count;
	}

	public IEnumerable<BattleCardBase> Filtering(IEnumerable<BattleCardBase> cards, SkillOptionValue option)
	{
		return cards;
	}
}
