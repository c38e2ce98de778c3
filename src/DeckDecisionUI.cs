/*
 * Shows a confirmation text that includes DeckName, and can show a toggle for the simple-stage
 * setting that is stored in player preferences. Start reads DeckName and IsShowSimpleStageOption
 * only once, so both must be set before Start runs.
 */
using UnityEngine;
using Wizard.Dialog.Setting;
using Wizard;

public  class DeckDecisionUI : MonoBehaviour
{
    [SerializeField]
    private UILabel m_text;

    [SerializeField]
    private ItemToggle m_simpleStageToggle;//簡易演出ON/OFF

    public string DeckName { set; get; }
    public bool IsShowSimpleStageOption { set; get; }

    public void Start()
    {
        var widget = GetComponent<UIWidget>();

        m_text.text = Data.SystemText.Get("Card_0006", new string[] { DeckName });

        if (IsShowSimpleStageOption)
        {
            SettingToggle_SimpleStage();
            // The widget's pivot is centred when the toggle is shown and anchored at the bottom
            // when it is hidden.
            widget.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            m_simpleStageToggle.gameObject.SetActive(false);
            widget.pivot = UIWidget.Pivot.Bottom;
        }
    }

    private ItemToggle SettingToggle_SimpleStage()
    {
        var text = Data.SystemText;

        var item = m_simpleStageToggle;
        item.SetTitleLabel(text.Get("OtherConfig_0022"));
        item.SetStateText(text.Get("OtherConfig_0023"), text.Get("OtherConfig_0024"));
        item.SetValue(PlayerPrefsWrapper.GetBool(PlayerPrefsWrapper.SIMPLE_STAGE), true);
        // Writes the toggle's current value back to the same preference key, so the choice lasts
        // past this screen.
        item.AddChangeCallback(() =>
        {
            //簡易演出ON/OFF
            bool value = item.GetValue();
            PlayerPrefsWrapper.SetBool(PlayerPrefsWrapper.SIMPLE_STAGE, value);
        }
        );
        item.SetActive_SeparatorLine(true);

        return item;
    }
}
