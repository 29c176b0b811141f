using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog with one description and one confirm button (the rival list refresh, a server's notice).
/// </summary>
public class LogicRefreshArenaRivalDialog : DialogView
{
	private readonly string m_Description;
	private GameObject m_DialogObj;

	public LogicRefreshArenaRivalDialog(string description)
	{
		m_Description = description;
	}

	protected override void OnShow()
	{
		base.OnShow();
		m_DialogObj = UIRootScript.InstallUIPrefab("UI/Arena/UIRefreshArenaRivalDialog");
		m_DialogObj.transform.Find("Description").GetComponent<Text>().text = m_Description;
		Button confirm = m_DialogObj.transform.Find("ConfirmBtn").GetComponent<Button>();
		confirm.onClick.AddListener(HandlePositiveBtn);
	}

	protected override void OnCancel()
	{
		base.OnCancel();
		UIRootScript.UninstallUIPrefab(m_DialogObj);
	}
}
