using System.Linq;
using LitJson;
using Wizard.AutoTest;
using Wizard.Battle.Operation;
using Xunit;

public class AutoTestBattleMgrTests : EngineTest
{
	[Fact]
	public void CardInfoCommandsAndJsonData()
	{
		AutoTestBattleMgr.CardInfo p3 = new AutoTestBattleMgr.CardInfo("p3");
		AutoTestBattleMgr.CardInfo o2 = new AutoTestBattleMgr.CardInfo("o2", 100, 4);
		Assert.Equal(("p3", true, 3, 0, -1), (p3.Name, p3.IsPlayer, p3.Index, p3.CardId, p3.Cost));
		Assert.Equal((false, 2, 100, 4), (o2.IsPlayer, o2.Index, o2.CardId, o2.Cost));
		BattleCardBase card = new BattleCardBase(new CardBasePrm { CardId = 101, Name = "Knight", Cost = 3 }, false, 7) { Cost = 2 };
		AutoTestBattleMgr.CardInfo fromCard = new AutoTestBattleMgr.CardInfo(card);
		Assert.Equal(("Knight", false, 7, 101, 2), (fromCard.Name, fromCard.IsPlayer, fromCard.Index, fromCard.CardId, fromCard.Cost));

		Assert.IsType<OperationSwapCommand>(AutoTestBattleMgr.CreateOperationCommands(null, true, false).Single());
		Assert.IsType<OperationTurnEndCommand>(AutoTestBattleMgr.CreateOperationCommands(null, false, true).Single());

		JsonData data = AutoTestBattleMgr.LoadJsonData("AutoTest/battle");
		Assert.Equal(2, data["player"]["deck"].Count);
	}
}
