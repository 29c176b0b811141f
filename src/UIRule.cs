/*
 * Fills a rule screen with one help-content item per entry from GameData.GetRuleContentList, and
 * exposes the escape button's action.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UIRule : MonoBehaviour
{
	#region 内部属性

	[SerializeField]
	private Button m_BtnEsc;

	[SerializeField] 
	private ComIconLayoutGroup m_ContentLayout;

	#endregion

	#region 对外属性

	public UnityAction onTapEsc
	{
		set{m_BtnEsc.onClick.AddListener(value);}
	}
	#endregion

	#region 对外方法

	public void Refresh()
	{
		List<HelpContentData> helpList = GameData.GetInstance().GetRuleContentList();
		foreach(HelpContentData content in helpList)
		{
			// Items are created in list order, and each is filled by its own ComHelpContent.
			var newObj = m_ContentLayout.CreateItem();
			var com = newObj.GetComponent<ComHelpContent>();
			com.Refresh(content);
		}
	}

	#endregion
}
