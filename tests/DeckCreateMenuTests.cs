using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Wizard;
using Wizard.DeckCardEdit;
using Xunit;

public class DeckCreateMenuTests : EngineTest
{
	int m_Finally;

	DeckCreateMenuUI CreateMenu()
	{
		StartTests.Boot();
		GameObject go = new GameObject("DeckCreateMenu");
		go.AddComponent<UIPanel>();
		go.AddComponent<UIWidget>();
		DeckCreateMenuUI menu = go.AddComponent<DeckCreateMenuUI>();
		foreach (string field in new[] { "m_btnCreateNew", "m_btnCopy", "m_btnDeckCode", "m_btnAutoDeck" })
		{
			GameObject button = new GameObject(field);
			button.transform.parent = go.transform;
			Set(menu, field, button.AddComponent<UIButton>());
		}
		menu.OnSelectFinally = () => m_Finally++;
		EngineLoop.Frame();
		return menu;
	}

	static void Click(DeckCreateMenuUI menu, string button)
	{
		UICamera.Click(menu.transform.FindChild(button).gameObject);
	}

	static string Text(DialogBase dialog)
	{
		return dialog.transform.FindChild("Frame/Text").GetComponent<UILabel>().text;
	}

	static UIManager.ViewScene? View { get { return UIManager.GetInstance().CurrentViewScene; } }

	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			EngineLoop.Frame();
			Thread.Sleep(10);
		}
		Assert.True(done());
	}

	[Theory]
	[InlineData("m_btnCreateNew", false)]
	[InlineData("m_btnAutoDeck", true)]
	public void NewDeckAndAutoBuildGoToClassSelection(string button, bool auto)
	{
		DeckCreateMenuUI menu = CreateMenu();
		DeckCardEditUI.CopySrcDeckData = new DeckData();
		DeckCardEditUI.IsCreatedByBuilder = true;
		DeckCardEditUI.IsCreateAuto = !auto;
		ClassSelectionPage.m_Mode = ClassSelectionPage.eMode.None;

		Click(menu, button);

		Assert.Equal((null, false, auto), (DeckCardEditUI.CopySrcDeckData, DeckCardEditUI.IsCreatedByBuilder, DeckCardEditUI.IsCreateAuto));
		Assert.Equal(ClassSelectionPage.eMode.DeckEdit, ClassSelectionPage.m_Mode);
		Assert.Equal(UIManager.ViewScene.ClassSelectionPage, View);
		Assert.Equal(1, m_Finally);
	}

	[Fact]
	public void CopyConfirmsTheChosenDeckAndOpensTheEditor()
	{
		DeckCreateMenuUI menu = CreateMenu();
		DataMgr dataMgr = GameMgr.GetIns().GetDataMgrIns();
		DeckData mine = new DeckData(2);
		mine.SetDeckName("Mine");
		dataMgr.m_CustomDeckDataDict[2] = mine;
		UIPanel panel = menu.GetComponent<UIPanel>();
		DeckCardEditUI.IsCreatedByBuilder = true;

		Func<string, DialogBase> choose = name =>
		{
			Click(menu, "m_btnCopy");
			Assert.False(panel.enabled);
			DialogBase picker = Get<DialogBase>(UIManager.GetInstance(), "m_DeckWindow");
			picker.name = "Picker";
			Assert.Equal("Choose the deck to copy.", Text(picker));
			DeckIndex item = picker.GetComponentsInChildren<DeckIndex>().Single(d => d.GetComponentInChildren<UILabel>().text == name);
			Assert.Equal(2, item.DeckId);
			UICamera.Click(item.gameObject);
			DialogBase confirm = GameObject.Find("DialogBase(Clone)").GetComponent<DialogBase>();
			Assert.Equal("Copy the deck \"" + name + "\"?", Text(confirm));
			return confirm;
		};

		DialogTests.Press(choose("Mine"), "Frame/Button2");
		DialogBase openPicker = Get<DialogBase>(UIManager.GetInstance(), "m_DeckWindow");
		Assert.True(openPicker != null);
		Assert.Null(DeckCardEditUI.CopySrcDeckData);
		DialogTests.Press(openPicker, "Frame/CloseButton");
		Assert.True(openPicker == null);
		Assert.True(panel.enabled);
		Assert.Equal((0, (UIManager.ViewScene?)null), (m_Finally, View));

		DialogTests.Press(choose("Mine"), "Frame/Button1");
		Assert.Same(mine, DeckCardEditUI.CopySrcDeckData);
		Assert.False(DeckCardEditUI.IsCreatedByBuilder);
		Assert.Null(GameObject.Find("Picker"));
		Assert.Equal((1, UIManager.ViewScene.DeckCardEdit), (m_Finally, View));

		DialogTests.Press(choose("Royal Starter"), "Frame/Button1");
		Assert.Same(dataMgr.m_DefaultDeckDataDict[2], DeckCardEditUI.CopySrcDeckData);
		Assert.Equal(2, m_Finally);
	}

	[Fact]
	public void DeckCodeIsLookedUpOnTheGameServer()
	{
		DeckCreateMenuUI menu = CreateMenu();
		Func<string, UIButton> enter = code =>
		{
			Click(menu, "m_btnDeckCode");
			DialogBase dialog = Get<DialogBase>(menu, "m_nameEditDialog");
			UIButton ok = dialog.transform.FindChild("Frame/Button1").GetComponent<UIButton>();
			Assert.False(ok.isEnabled);
			Assert.False(dialog.transform.FindChild("Frame/Button2").gameObject.activeSelf);
			dialog.GetComponentInChildren<UIInput>().value = code;
			Assert.Equal(code.Length >= 4, ok.isEnabled);
			return ok;
		};

		using (GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/GameServer/decks.json")))
		{
			NetworkManager.ServerUrl = "http://127.0.0.1:" + server.Port + "/";
			UIButton ok = enter("abc");
			Get<DialogBase>(menu, "m_nameEditDialog").GetComponentInChildren<UIInput>().value = "abcd";
			Assert.True(ok.isEnabled);
			UICamera.Click(ok.gameObject);
			Until(() => UnityEngine.Object.FindObjectOfType<DialogBase>() != null);
			DialogBase success = UnityEngine.Object.FindObjectOfType<DialogBase>();
			Assert.Equal("The deck was loaded from the deck code.", Text(success));
			Assert.Null(View);
			DialogTests.Press(success, "Frame/Button1");
			DeckData deck = DeckCardEditUI.CopySrcDeckData;
			Assert.Equal((2, "", 1), (Get<int>(deck, "m_DeckClassID"), Get<string>(deck, "m_DeckName"), Get<int>(deck, "m_DeckSleeveID")));
			Assert.Equal(new[] { 2001, 2001, 2002, 2003 }, Get<List<int>>(deck, "m_CardIdList"));
			Assert.True(DeckCardEditUI.IsCreatedByBuilder);
			Assert.Equal((1, UIManager.ViewScene.DeckCardEdit), (m_Finally, View));

			UIManager.GetInstance().ChangeViewScene(UIManager.ViewScene.Splash, null);
			UICamera.Click(enter("zzzz").gameObject);
			Until(() => m_Finally == 2);
		}
		UICamera.Click(enter("abcd").gameObject);
		Until(() => m_Finally == 3);
		for (int i = 0; i < 5; i++) EngineLoop.Frame();
		Assert.Null(UnityEngine.Object.FindObjectOfType<DialogBase>());
		Assert.Equal(UIManager.ViewScene.Splash, View);
	}
}
