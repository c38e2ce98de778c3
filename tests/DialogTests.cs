using System.Collections.Generic;
using UnityEngine;
using Wizard;
using Wizard.Dialog.Setting;
using Xunit;

public class DialogTests : EngineTest
{
	public class ReturnTarget : MonoBehaviour
	{
		public string m_Code;

		void returnInput()
		{
			m_Code = "called";
		}
	}

	public static void Press(Component dialog, string path)
	{
		UICamera.Click(dialog.transform.FindChild(path).gameObject);
	}

	DeckDecisionUI CreateDeckDecision(bool showOption)
	{
		GameObject panel = new GameObject("DeckDecision");
		panel.SetActive(false);
		panel.AddComponent<UIWidget>();
		DeckDecisionUI ui = panel.AddComponent<DeckDecisionUI>();
		UILabel text = new GameObject("Text").AddComponent<UILabel>();
		text.transform.parent = panel.transform;
		ItemToggle toggle = Object.Instantiate(Resources.Load<GameObject>("Prefab/UI/Dialog/ItemToggle")).GetComponent<ItemToggle>();
		toggle.transform.parent = panel.transform;
		Set(ui, "m_text", text);
		Set(ui, "m_simpleStageToggle", toggle);
		ui.DeckName = "Alpha";
		ui.IsShowSimpleStageOption = showOption;
		panel.SetActive(true);
		EngineLoop.Frame();
		return ui;
	}

	[Fact]
	public void DeckDecisionShowsTheDeckAndTheSimpleStageSwitch()
	{
		StartTests.Boot();
		PlayerPrefsWrapper.SetBool(PlayerPrefsWrapper.SIMPLE_STAGE, true);
		DeckDecisionUI ui = CreateDeckDecision(true);
		ItemToggle item = Get<ItemToggle>(ui, "m_simpleStageToggle");

		Assert.Equal("Battle with the deck \"Alpha\"?", Get<UILabel>(ui, "m_text").text);
		Assert.Equal(UIWidget.Pivot.Center, ui.GetComponent<UIWidget>().pivot);
		Assert.Equal("Simple Effects", item.transform.FindChild("Title").GetComponent<UILabel>().text);
		Assert.Equal("ON", item.transform.FindChild("State").GetComponent<UILabel>().text);
		Assert.True(item.GetValue());
		Assert.True(item.transform.FindChild("SeparatorLine").gameObject.activeSelf);

		UICamera.Click(item.transform.FindChild("Toggle").gameObject);
		Assert.False(PlayerPrefsWrapper.GetBool(PlayerPrefsWrapper.SIMPLE_STAGE));
		Assert.Equal("OFF", item.transform.FindChild("State").GetComponent<UILabel>().text);
		UICamera.Click(item.transform.FindChild("Toggle").gameObject);
		Assert.True(PlayerPrefsWrapper.GetBool(PlayerPrefsWrapper.SIMPLE_STAGE));

		DeckDecisionUI hidden = CreateDeckDecision(false);
		Assert.False(Get<ItemToggle>(hidden, "m_simpleStageToggle").gameObject.activeSelf);
		Assert.Equal(UIWidget.Pivot.Bottom, hidden.GetComponent<UIWidget>().pivot);
	}

	[Fact]
	public void ButtonsRunTheirActionThenClose()
	{
		StartTests.Boot();
		List<string> calls = new List<string>();
		DialogBase dialog = UIManager.GetInstance().CreateDialogClose(false);
		dialog.SetButtonLayout(DialogBase.ButtonLayout.BlueBtn_CancelBtn);
		dialog.onPushButton1 = () => calls.Add("button1");
		dialog.onPushButton2 = () => calls.Add("button2");
		dialog.OnCloseStart = () => calls.Add("closeStart");
		dialog.OnClose += () => calls.Add("close");
		Assert.True(dialog.transform.FindChild("Frame/Button2").gameObject.activeSelf);

		dialog.SetButtonDisable(true, false, false, false);
		Press(dialog, "Frame/Button1");
		Assert.Empty(calls);
		dialog.SetButtonDisable(false, false, false, false);
		Press(dialog, "Frame/Button1");
		Assert.Equal(new[] { "button1", "closeStart", "close" }, calls);
		Assert.True(dialog == null);

		calls.Clear();
		DialogBase ok = UIManager.GetInstance().CreateDialogClose(false);
		ok.SetButtonLayout(DialogBase.ButtonLayout.OkBtn);
		Assert.False(ok.transform.FindChild("Frame/Button2").gameObject.activeSelf);
		ok.onCloseWithoutSelect = () => calls.Add("without");
		ok.CloseOnOff(false);
		Press(ok, "Fade");
		Assert.True(ok != null);
		ok.CloseOnOff(true);
		Press(ok, "Fade");
		Assert.Equal(new[] { "without" }, calls);
		Assert.True(ok == null);
	}

	[Fact]
	public void InputDialogShowsWhatIsTypedAndCallsItsReturnMethod()
	{
		StartTests.Boot();
		ReturnTarget target = new GameObject("target").AddComponent<ReturnTarget>();
		DialogBase dialog = UIManager.GetInstance().CreateInputDialogClose(4, 4, UIInput.KeyboardType.Default);
		dialog.SetReturnMsg(target.gameObject, "returnInput", string.Empty, string.Empty, string.Empty);
		UIInput input = dialog.GetComponentInChildren<UIInput>();

		input.value = "abcdef";
		Assert.Equal("abcd", dialog.InputAreaObjs.labels[0].text);
		Assert.Null(target.m_Code);
		Press(dialog, "Frame/Button1");
		Assert.Equal("called", target.m_Code);
	}
}
