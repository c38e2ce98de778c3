using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Wizard;
using Xunit;
using M = NetworkDefine.MAINTENANCE_TYPE;

public class MaintenanceViewTests : EngineTest
{
	static readonly Color Gold = new Color(1f, 0.8f, 0.2f);

	static UIButton Button(Component parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.AddComponent<UIWidget>().color = Gold;
		UILabel label = new GameObject("Label").AddComponent<UILabel>();
		label.transform.parent = go.transform;
		return go.AddComponent<UIButton>();
	}

	static void AssertGrey(UIButton button, bool grey, int plates)
	{
		Assert.Equal(!grey, button.isEnabled);
		Assert.Equal(grey ? new Color(0.5f, 0.5f, 0.5f) : Gold, button.GetComponent<UIWidget>().color);
		Assert.Equal(grey ? new Color(0.5f, 0.5f, 0.5f) : Color.white, button.transform.FindChild("Label").GetComponent<UILabel>().color);
		NguiObjs[] found = button.GetComponentsInChildren<NguiObjs>();
		Assert.Equal(plates, found.Length);
		Assert.All(found, p => Assert.Equal("Under maintenance.", p.labels[0].text));
	}

	[Fact]
	public void MyPageButtonsAreGreyedAndPlatedForTheMaintenanceCodes()
	{
		StartTests.Boot();
		Data.MyPage.data = null;
		UIBase page = new GameObject("MyPage").AddComponent<UIBase>();
		NguiObjs[] groups = new NguiObjs[6];
		for (int i = 0; i < groups.Length; i++)
		{
			groups[i] = new GameObject("Group" + i).AddComponent<NguiObjs>();
			groups[i].transform.parent = page.transform;
			groups[i].buttons = new[] { Button(groups[i], "0"), Button(groups[i], "1"), Button(groups[i], "2") };
		}
		Set(page, "m_ButtonList", groups);
		UIButton gift = Button(page, "Gift"), mission = Button(page, "Mission");
		List<UIButton> all = groups.SelectMany(g => g.buttons).Concat(new[] { gift, mission }).ToList();
		MaintenanceView view = new MaintenanceView(page, gift, mission);

		page.StartCoroutine(view.SetMaintenanceDisplay());
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.All(all, b => AssertGrey(b, false, 0));

		Data.MyPage.data = new MyPageData.Detail();
		Data.MyPage.data.maintenance_code_list.AddRange(new[] { M.RANKBATTLE_MAINTENANCE, M.CARDPACK_MAINTENANCE, M.PAYMENT_MAINTENANCE_iOS, M.PAYMENT_MAINTENANCE_ANDROID, M.GIFT_MAINTENANCE, M.MISSION_MAINTENANCE, M.PROFILE_MAINTENANCE, (M)999 });
		EngineLoop.Frame();
		AssertGrey(groups[2].buttons[1], true, 1);
		AssertGrey(groups[5].buttons[0], true, 1);
		AssertGrey(groups[5].buttons[2], true, 2);
		AssertGrey(gift, true, 0);
		AssertGrey(mission, true, 0);
		UIButton[] greyed = { groups[2].buttons[1], groups[5].buttons[0], groups[5].buttons[2], gift, mission };
		Assert.All(all.Except(greyed), b => AssertGrey(b, false, 0));

		// Run again: the earlier plates and greys go, then the new codes apply.
		Data.MyPage.data.maintenance_code_list = new List<M> { M.DECK_MAINTENANCE };
		page.StartCoroutine(view.SetMaintenanceDisplay());
		EngineLoop.Frame();
		AssertGrey(groups[4].buttons[0], true, 1);
		Assert.All(all.Where(b => b != groups[4].buttons[0]), b => AssertGrey(b, false, 0));

		Data.MyPage.data.maintenance_code_list.Clear();
		page.StartCoroutine(view.SetMaintenanceDisplay());
		Assert.All(all, b => AssertGrey(b, false, 0));

		// A view that is collected clears its plates and greys on the main thread.
		Data.MyPage.data.maintenance_code_list.Add(M.DECK_MAINTENANCE);
		Display(page, groups[4].buttons[0]);
		GC.Collect();
		GC.WaitForPendingFinalizers();
		EngineLoop.Frame();
		Assert.All(all, b => AssertGrey(b, false, 0));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void Display(UIBase page, UIButton deck)
	{
		page.StartCoroutine(new MaintenanceView(page).SetMaintenanceDisplay());
		AssertGrey(deck, true, 1);
	}

	[Fact]
	public void PracticeDifficultiesOfTheSelectedClassAreGreyed()
	{
		StartTests.Boot();
		NguiObjs difficulty = new GameObject("Difficulty").AddComponent<NguiObjs>();
		difficulty.buttons = new[] { Button(difficulty, "0"), Button(difficulty, "1"), Button(difficulty, "2") };
		difficulty.labels = new UILabel[4];
		for (int i = 0; i < 4; i++) difficulty.labels[i] = new GameObject("Label" + i).AddComponent<UILabel>();
		difficulty.labels[3].text = "Choose a difficulty.";
		Data.MyPage.data = new MyPageData.Detail();
		MaintenanceView witch = new MaintenanceView(null, null, null, 3);

		witch.SetMaintenanceDisplayPractice(difficulty);
		Assert.Equal("Choose a difficulty.", difficulty.labels[3].text);
		Assert.All(difficulty.buttons, b => AssertGrey(b, false, 0));

		Data.MyPage.data.maintenance_code_list.AddRange(new[] { M.PRACTICE_WITCH_MEDIUM_MAINTENANCE, M.PRACTICE_ELF_HARD_MAINTENANCE, M.PRACTICE_ROYAL_BEGGINER_MAINTENANCE });
		witch.SetMaintenanceDisplayPractice(difficulty);
		Assert.Equal("Choose a difficulty.\nSome difficulties are under maintenance.", difficulty.labels[3].text);
		AssertGrey(difficulty.buttons[0], false, 0);
		AssertGrey(difficulty.buttons[1], true, 0);
		AssertGrey(difficulty.buttons[2], false, 0);
	}
}
