using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero list: filter, sort and one tap to pick a hero; in a formation it also offers to take
/// the hero out.
/// </summary>
public class UICharacterList : UIBaseCharacterList
{
	public delegate void ExitUI();

	public ExitUI onExitFormation;

	[SerializeField]
	Button m_BtnExitFormation;

	void Awake()
	{
		InitSingleSelect(new CharFilter(), new CharSort());
		m_BtnExitFormation.gameObject.SetActive(false);
		m_BtnExitFormation.onClick.AddListener(() =>
		{
			if (onExitFormation != null)
			{
				onExitFormation();
			}
		});
	}

	public void Refresh(List<CharacterData> charDataList)
	{
		SetData(charDataList);
		RefreshIcons();
	}

	public void ShowExitFormationBtn()
	{
		m_BtnExitFormation.gameObject.SetActive(true);
	}
}
