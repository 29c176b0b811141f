using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's dialog: title, message and the two buttons on a prefab under the UI root; the one
/// shipped with the program (BeforeRes) serves before the resources are downloaded.
/// </summary>
public class LegendDialogView : DialogView
{
	private readonly bool m_IsBeforeRes;

	protected GameObject m_DialogObj;

	public LegendDialogView(bool isBeforeRes)
	{
		m_IsBeforeRes = isBeforeRes;
	}

	protected virtual string GetPrefabPath()
	{
		return m_IsBeforeRes ? "BeforeRes/UIDialog" : "UI/Dialog/UIDialog";
	}

	protected Text GetText(string name)
	{
		return m_DialogObj.transform.Find(name).GetComponent<Text>();
	}

	protected override void OnShow()
	{
		base.OnShow();
		m_DialogObj = UIRootScript.InstallUIPrefab(GetPrefabPath());
		Text title = GetText("Title");
		title.text = GetTitle();
		title.gameObject.SetActive(!string.IsNullOrEmpty(GetTitle()));
		GetText("Message").text = GetMessage();
		SetupButton(m_DialogObj.transform.Find("PositiveBtn").GetComponent<Button>(), true);
		SetupButton(m_DialogObj.transform.Find("NegativeBtn").GetComponent<Button>(), false);
	}

	protected override void OnCancel()
	{
		base.OnCancel();
		UIRootScript.UninstallUIPrefab(m_DialogObj);
	}
}
