using Libra;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// A dialog with one message, whose links open, and a confirm and a cancel button (the rival list
/// refresh, a server's notice).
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
		UIRefreshArenaRivalDialog view = m_DialogObj.GetComponent<UIRefreshArenaRivalDialog>();
		view.SetMsg(m_Description);
		view.onTapPositive = HandlePositiveBtn;
		view.onTapNegative = HandleNegativeBtn;
	}

	protected override void OnCancel()
	{
		base.OnCancel();
		UIRootScript.UninstallUIPrefab(m_DialogObj);
	}
}
