using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A dialog that shows a row of icons (rewards, items) under its message, in the confirm (one
/// button, "OK" when it is given no label) or the query layout.
/// </summary>
public class LegendIconDialogView : LegendDialogView
{
	/// <summary>
	/// Kept by a screen that hands out new characters while it is open, from Start to Destroy.
	/// </summary>
	public class NewCharacterGetHandler
	{
		public void Start()
		{
		}

		public void Destroy()
		{
		}
	}

	private readonly List<IconView> m_IconList;
	private readonly bool m_IsConfirm;

	public int fontsize = 18;

	public LegendIconDialogView(List<IconView> iconList, NewCharacterGetHandler handler, bool isConfirm)
		: base(false)
	{
		m_IconList = iconList;
		m_IsConfirm = isConfirm;
	}

	protected override string GetPrefabPath()
	{
		return m_IsConfirm ? "UI/Dialog/UIIconConfirmDialog" : "UI/Dialog/UIIconQueryDialog";
	}

	protected override void OnShow()
	{
		base.OnShow();
		if (m_IsConfirm && string.IsNullOrEmpty(GetPositiveBtnName()))
		{
			Button ok = m_DialogObj.transform.Find("PositiveBtn").GetComponent<Button>();
			ok.gameObject.SetActive(true);
			ok.GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${UI_MSG_1}");
		}
		GetText("Message").fontSize = fontsize;
		ComIconLayoutGroup icons = m_DialogObj.transform.Find("Icons").GetComponent<ComIconLayoutGroup>();
		icons.SetIconData(m_IconList);
		icons.Build();
	}
}
