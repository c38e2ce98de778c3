/*
 * Checks the battle skill pieces one at a time: card filters that keep cards by kind, by a
 * compared parameter or by a chosen count; calc filters that reduce a list of numbers; condition
 * checkers that judge an attack or a hand against the skill owner; and target filters that gather
 * cards from both players' zones. Each test builds cards with the Card helper and compares results
 * by card index through Idx, so every expected array lists indices in the order the filter yields
 * them. The random-select test seeds through BattleMgrBase and flips the static
 * BattleMgrBase.isRandomDraw, putting it back in a finally block because other tests share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wizard.Battle;
using Xunit;

public class SkillTests
{
	/// <summary>
	/// Player filter that yields only the skill owner's side; given to a SkillBase later so the
	/// attacker and attacked filters see only the owner's cards.
	/// </summary>
	class SelfPlayerFilter : ISkillBattlePlayerFilter
	{
		public IEnumerable<IBattlePlayerReadOnlyInfo> Filtering(BattlePlayerReadOnlyInfoPair pair)
		{
			yield return pair.ReadOnlySelf;
		}
	}

	/// <summary>
	/// Builds a card on the player's side with cost, attack and life of 1 unless overridden; the
	/// index is the identity every assertion in this class checks.
	/// </summary>
	static BattleCardBase Card(int index, CardBasePrm.CharaType type = CardBasePrm.CharaType.UNIT, bool isPlayer = true, int cost = 1, int atk = 1, int life = 1, int baseId = 1, int chant = 0)
	{
		return new BattleCardBase(new CardBasePrm { CharType = type, Cost = cost, Atk = atk, Life = life, BaseCardId = baseId, ChantCount = chant }, isPlayer, index);
	}

	/// <summary>
	/// Reduces filter output to card indices so assertions compare both membership and order.
	/// </summary>
	static int[] Idx(IEnumerable<IReadOnlyBattleCardInfo> cards)
	{
		return cards.Select(c => c.Index).ToArray();
	}

	[Fact]
	public void CardFiltersKeepTheirKind()
	{
		BattleCardBase unit = Card(1), spell = Card(2, CardBasePrm.CharaType.SPELL), field = Card(3, CardBasePrm.CharaType.FIELD);
		BattleCardBase chant = Card(4, CardBasePrm.CharaType.CHANT_FIELD), cls = Card(5, CardBasePrm.CharaType.CLASS);
		// This evolved card leaves CharType at its default yet is counted as a unit below, and
		// CantBeFocusedSkill is what drops it from the selectable filter.
		BattleCardBase evo = new BattleCardBase(new CardBasePrm { Tribe = CardBasePrm.TribeType.FAIRY }, true, 6) { IsEvolution = true, CantBeFocusedSkill = true };
		// Links the spell to the unit so the spell-charge filter has a non-null result for the
		// spell.
		spell.AbilityCostReduceCard = unit;
		IReadOnlyBattleCardInfo[] cards = { unit, spell, field, chant, cls, evo };

		Assert.Equal(new[] { 1, 6 }, Idx(new SkillUnitFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 2 }, Idx(new SkillSpellFilter().Filtering(cards, null)));
		// FIELD and CHANT_FIELD both count as fields; the next two filters split them apart again.
		Assert.Equal(new[] { 3, 4 }, Idx(new SkillFieldFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 4 }, Idx(new SkillChantFieldFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 3 }, Idx(new SkillNotChantFieldFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 5 }, Idx(new SkillClassFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 1, 5, 6 }, Idx(new SkillUnitAndClassFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 1, 3, 4, 6 }, Idx(new SkillUnitAndAllFieldFilter().Filtering(cards, null)));
		// True keeps only evolved cards and false keeps every other card, so the two results
		// together cover all six.
		Assert.Equal(new[] { 6 }, Idx(new SkillEvolutionCardFilter(true).Filtering(cards, null)));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Idx(new SkillEvolutionCardFilter(false).Filtering(cards, null)));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Idx(new SkillSelectableCardFilter().Filtering(cards, null)));
		Assert.Equal(new[] { 6 }, Idx(new SkillTribeFilter(CardBasePrm.TribeType.FAIRY).Filtering(cards, null)));
		// The all-card filter hands back the same array instance, not a new sequence.
		Assert.Same(cards, new SkillAllCardFilter().Filtering(cards, null));
		// Maps each card to its AbilityCostReduceCard one for one, keeping nulls: the spell gives
		// the unit and the unit gives null.
		Assert.Equal(new IReadOnlyBattleCardInfo[] { unit, null }, new SkillAbilitySpellChargeFilter().Filtering(new[] { spell, unit }, null));
		// Counts the cards instead of filtering them, giving 6 for the six cards.
		Assert.Equal(6, new SkillCardCountFilter().Filtering(cards));
	}

	[Fact]
	public void ParameterFiltersCompareWithTheOptionValue()
	{
		IReadOnlyBattleCardInfo[] cards = { Card(1, cost: 1, atk: 2, life: 3, baseId: 100), Card(2, cost: 3, atk: 4, life: 1, baseId: 200), Card(3, cost: 5, atk: 0, life: 5, baseId: 100, chant: 2) };
		// Parameter filters accept either an option key such as "X", resolved to 3 here, or a
		// literal number string.
		SkillOptionValue option = new SkillOptionValue(new Dictionary<string, int> { { "X", 3 } });

		// Worked cases against 3: costs 1, 3, 5 with >= keep cards 2 and 3; attacks 2, 4, 0 with <
		// keep 1 and 3; lives 3, 1, 5 with != keep 2 and 3; base ids equal to 100 keep 1 and 3.
		Assert.Equal(new[] { 2, 3 }, Idx(new SkillParameterCostFilter("X", ">=").Filtering(cards, option)));
		Assert.Equal(new[] { 1, 3 }, Idx(new SkillParameterOffenseFilter("3", "<").Filtering(cards, option)));
		Assert.Equal(new[] { 2, 3 }, Idx(new SkillParameterLifeFilter("X", "!=").Filtering(cards, option)));
		Assert.Equal(new[] { 1, 3 }, Idx(new SkillParameterIdFilter("100", "=").Filtering(cards, option)));
		// Chant counts are 0, 0, 2, so > 1 keeps only card 3 and <= 0 keeps cards 1 and 2.
		Assert.Equal(new[] { 3 }, Idx(new SkillParameterChantCountFilter(1, ">").Filtering(cards, option)));
		Assert.Equal(new[] { 1, 2 }, Idx(new SkillParameterChantCountFilter(0, "<=").Filtering(cards, option)));
		// An unknown comparison sign fails in the constructor, before any filtering.
		Assert.Throws<ArgumentException>(() => new SkillParameterCostFilter("X", "=>"));
	}

	[Fact]
	public void CalcAndParameterSelectFilters()
	{
		int[] values = { 7, 3, 5 };
		Assert.Equal(7, new SkillCalcMaxFilter().Filtering(values));
		Assert.Equal(3, new SkillCalcMinFilter().Filtering(values));
		// Half of 7 is 3.5, which rounds to 4 up and 3 down; 7 is both the first and the largest
		// value, so these assertions don't tell which one the halving takes.
		Assert.Equal(4, new SkillCalcHalfRoundUp().Filtering(values));
		Assert.Equal(3, new SkillCalcHalfRoundDown().Filtering(values));

		BattleCardBase a = Card(1, life: 4, chant: 2), b = Card(2, life: 6);
		a.SpellChargeCount = 3;
		IReadOnlyBattleCardInfo[] cards = { a, b };
		// Select filters map each card to one number in card order; card b has no charge or chant
		// set, so it reads 0 for both.
		Assert.Equal(new[] { 4, 6 }, new SkillParameterSelectLifeFilter().Filtering(cards));
		Assert.Equal(new[] { 3, 0 }, new SkillParameterSelectChargeCountFilter().Filtering(cards));
		Assert.Equal(new[] { 2, 0 }, new SkillParameterSelectChantCountFilter().Filtering(cards));
	}

	[Fact]
	public void ConditionCheckers()
	{
		BattleCardBase owner = Card(1), other = Card(2);
		// Two cards played this turn is the state the play-count checker judges further down.
		BattlePlayerBase me = new BattlePlayerBase(true, Card(0, CardBasePrm.CharaType.CLASS)) { TurnPlayCardCount = 2 };
		BattlePlayerReadOnlyInfoPair pair = new SkillPrm(me, new BattlePlayerBase(false, Card(0, CardBasePrm.CharaType.CLASS, false))).CreateInfoPair();
		// byOwner puts the owner in every role; byOther puts the other card in both attack roles
		// while both cards are in hand.
		SkillConditionCheckerOption byOwner = new SkillConditionCheckerOption { AttackerCard = owner, AttackTargetCard = owner, InHandCard = new[] { owner } };
		SkillConditionCheckerOption byOther = new SkillConditionCheckerOption { AttackerCard = other, AttackTargetCard = other, InHandCard = new[] { owner, other } };
		ISkillConditionChecker[] selfChecks = { new SkillConditionAttakerIsSelf(owner), new SkillConditionBeAttackedIsSelf(owner) };
		ISkillConditionChecker[] otherChecks = { new SkillConditionAttakerIsOther(owner), new SkillConditionBeAttackedIsOther(owner) };
		// Each self checker must give the negation of its matching other checker, for IsRight with
		// either option and for IsRightPrePlay with the owner option.
		foreach (ISkillConditionChecker c in selfChecks.Concat(otherChecks))
		{
			bool isSelf = selfChecks.Contains(c);
			Assert.False(c.IsAdditionalEffect);
			Assert.Equal(isSelf, c.IsRight(pair, byOwner));
			Assert.Equal(!isSelf, c.IsRight(pair, byOther));
			Assert.Equal(isSelf, c.IsRightPrePlay(pair, byOwner));
		}

		SkillConditionInHandIsSelf inHandSelf = new SkillConditionInHandIsSelf(owner);
		SkillConditionInHandIsOther inHandOther = new SkillConditionInHandIsOther(owner);
		SkillConditionCheckerOption noHand = new SkillConditionCheckerOption();
		Assert.True(inHandSelf.IsRight(pair, byOwner));
		Assert.False(inHandSelf.IsRight(pair, new SkillConditionCheckerOption { InHandCard = new[] { other } }));
		// With no InHandCard list both in-hand checkers return false rather than failing.
		Assert.False(inHandSelf.IsRight(pair, noHand));
		Assert.False(inHandOther.IsRight(pair, byOwner));
		Assert.True(inHandOther.IsRightPrePlay(pair, byOther));
		Assert.False(inHandOther.IsRight(pair, noHand));

		// With two cards played and a threshold of >= 3, IsRight fails while IsRightPrePlay passes
		// for the same state; this checker also reports itself as an additional effect.
		SkillConditionPlayCount playCount = new SkillConditionPlayCount(3, ">=");
		Assert.True(playCount.IsAdditionalEffect);
		Assert.False(playCount.IsRight(pair, noHand));
		Assert.True(playCount.IsRightPrePlay(pair, noHand));
	}

	[Fact]
	public void TargetFiltersSearchThePlayersZones()
	{
		BattleCardBase meClass = Card(0, CardBasePrm.CharaType.CLASS), oppClass = Card(10, CardBasePrm.CharaType.CLASS, false);
		BattleCardBase u1 = Card(1), d1 = Card(2), h1 = Card(3), owner = Card(4), r1 = Card(5);
		BattleCardBase u2 = Card(11, isPlayer: false), d2 = Card(12, isPlayer: false), h2 = Card(13, isPlayer: false);
		BattlePlayerBase me = new BattlePlayerBase(true, meClass), opp = new BattlePlayerBase(false, oppClass);
		me.InPlayCardList.Add(u1); me.DeckCardList.Add(d1); me.HandCardList.AddRange(new[] { h1, owner }); me.ReturnCardList.Add(r1);
		opp.InPlayCardList.Add(u2); opp.DeckCardList.Add(d2); opp.HandCardList.Add(h2);
		SkillPrm prm = new SkillPrm(me, opp);
		// BothBattlePlayerFilter yields the owner's player and then the opponent, which fixes the
		// order of every index list below.
		IBattlePlayerReadOnlyInfo[] players = new BothBattlePlayerFilter().Filtering(prm.CreateInfoPair()).ToArray();
		SkillConditionCheckerOption none = new SkillConditionCheckerOption();

		Assert.Equal(new IBattlePlayerReadOnlyInfo[] { me, opp }, players);
		// Class cards count as in play, so each side contributes its class card before its unit:
		// 0, 1 then 10, 11.
		Assert.Equal(new[] { 0, 1, 10, 11 }, Idx(new SkillTargetInPlayFilter().Filtering(players, none)));
		Assert.Equal(new[] { 2, 12 }, Idx(new SkillTargetDeckFilter().Filtering(players, none)));
		Assert.Equal(new[] { 3, 4, 13 }, Idx(new SkillTargetHandFilter().Filtering(players, none)));
		// The owner card sits in hand, so the hand-other-self filter drops it, the self filter
		// finds it there and the in-play-self filter returns nothing for it.
		Assert.Equal(new[] { 3, 13 }, Idx(new SkillTargetHandOtherSelfFilter(owner).Filtering(players, none)));
		Assert.Equal(new[] { 4 }, Idx(new SkillTargetSelfFilter(owner).Filtering(players, none)));
		Assert.Empty(new SkillTargetInPlaySelfFilter(owner).Filtering(players, none));
		Assert.Equal(new[] { 1 }, Idx(new SkillTargetInPlaySelfFilter(u1).Filtering(players, none)));
		Assert.Equal(new[] { 0, 10, 11 }, Idx(new SkilltargetInPlayOtherSelfFilter(u1).Filtering(players, none)));
		// Only the owner's side has a returned card.
		Assert.Equal(new[] { 5 }, Idx(new SkillTargetReturnCardFilter().Filtering(players, none)));

		// A skill limited to its own side, used to check that the attack filters respect the
		// skill's player filter.
		SkillBase selfSkill = new SkillBase(prm, new SelfPlayerFilter());
		SkillConditionCheckerOption mine = new SkillConditionCheckerOption { AttackerCard = u1, AttackTargetCard = u1 };
		SkillConditionCheckerOption theirs = new SkillConditionCheckerOption { AttackerCard = u2, AttackTargetCard = u2 };
		// u1 belongs to the owner and is found; u2 belongs to the opponent, so the same filter
		// returns nothing for it.
		Assert.Equal(new[] { 1 }, Idx(new SkillTargetAttackerFilter(selfSkill).Filtering(players, mine)));
		Assert.Empty(new SkillTargetAttackerFilter(selfSkill).Filtering(players, theirs));
		Assert.Empty(new SkillTargetBeAttackedFilter(selfSkill).Filtering(players, theirs));
		Assert.Equal(new[] { 11 }, Idx(new SkillTargetBeAttackedFilter(new SkillBase(prm, new BothBattlePlayerFilter())).Filtering(players, theirs)));
		// With a null skill the attacker filter applies no side limit and finds the opponent's u2;
		// with no attack target set, the attacked filter returns nothing.
		Assert.Equal(new[] { 11 }, Idx(new SkillTargetAttackerFilter(null).Filtering(players, theirs)));
		Assert.Empty(new SkillTargetBeAttackedFilter(null).Filtering(players, none));
	}

	[Fact]
	public void SelectFiltersPickTheirCount()
	{
		// The array holds indices out of order, which lets the non-random case show it doesn't
		// just take the array's first cards.
		BattleCardBase[] cards = new[] { 4, 2, 0, 3, 1 }.Select(i => Card(i)).ToArray();
		SkillOptionValue three = new SkillOptionValue(new Dictionary<string, int> { { "N", 3 } });
		// The select-all filter reports a count of -1 and returns the input array itself.
		Assert.Equal(-1, new SkillSelectAllFilter().CalcCount(three));
		Assert.Same(cards, new SkillSelectAllFilter().Filtering(cards, three));
		Assert.Equal(3, new SkillUserSelectFilter(3).CalcCount(three));

		SkillRandomSelectFilter random = new SkillRandomSelectFilter("N");
		// Constructing BattleMgrBase with seed 42 resets the random source the filter draws from,
		// so the same seed reproduces picks 1, 0, 3.
		new BattleMgrBase(42);
		// ToList forces the lazy result so the draws happen right after seeding.
		int[] picks = Idx(random.Filtering(cards, three).ToList());
		Assert.Equal(new[] { 1, 0, 3 }, picks);
		Assert.Equal(3, random.GetFilteredCount());
		new BattleMgrBase(42);
		Assert.Equal(picks, Idx(random.Filtering(cards, three).ToList()));
		// Asking for 9 from 5 cards yields all five, each once.
		Assert.Equal(5, random.Filtering(cards, new SkillOptionValue(new Dictionary<string, int> { { "N", 9 } })).Distinct().Count());
		try
		{
			// Static flag shared by every test; the finally block restores it.
			BattleMgrBase.isRandomDraw = false;
			// With random draws off the filter returns indices 0, 1, 2, not the array's first
			// three (4, 2, 0).
			Assert.Equal(new[] { 0, 1, 2 }, Idx(random.Filtering(cards, three).ToList()));
			// The static overload given its own seeded manager still makes the seeded picks while
			// the flag is off.
			Assert.Equal(picks, Idx(SkillRandomSelectFilter.Filtering(3, cards, new BattleMgrBase(42))));
		}
		finally
		{
			BattleMgrBase.isRandomDraw = true;
		}
	}
}
