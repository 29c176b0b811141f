using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// A help page (the help_button row of its id): its picture and text, a "do not show again"
/// toggle kept in the user's profile, and a close button.
/// </summary>
public class LogicUIHelpWithImage : LIBUnityUIObj<BaseUGUI>
{
	private int m_HelpId;

	public void SetHelpId(int helpId)
	{
		m_HelpId = helpId;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Help/UIHelpWithImage", string.Empty);
		TXThelp_button help = HelpButtonReader.GetInstance().GetTable(m_HelpId);
		Transform ui = UIScript.transform;
		ui.Find("Image").GetComponent<Image>().sprite = ResourcesLoad.LoadAssetWithoutInstance<Sprite>("UI/Help/help_" + help.group);
		ui.Find("Text").GetComponent<Text>().text = LocalizationManager.GetInstance().GetString(help.loc);
		Toggle doNotShow = ui.Find("DoNotShowToggle").GetComponent<Toggle>();
		doNotShow.isOn = UserData.GetInstance().doNotShowHelp[m_HelpId];
		doNotShow.onValueChanged.AddListener(delegate(bool isOn)
		{
			UserData.GetInstance().doNotShowHelp[m_HelpId] = isOn;
			UserData.GetInstance().SaveProfile();
		});
		ui.Find("CloseBtn").GetComponent<Button>().onClick.AddListener(Finish);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
