/*
 * Fills a character tip from one CharacterData in a single Refresh. Each set of onTapEsc adds
 * another listener.
 */
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's tip: name, level, awakening and stats.
/// </summary>
public class UITipsCharacter : BaseUGUI
{
	[SerializeField]
	Button m_BtnEsc;
	[SerializeField]
	ComName m_ComName;
	[SerializeField]
	Text m_TxtLv;
	[SerializeField]
	Text m_TxtAbility;

	public UnityEngine.Events.UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public void Refresh(CharacterData charData)
	{
		m_ComName.Set(charData);
		// This reads like "Lv.12 +3", with the plus value after the level.
		m_TxtLv.text = "Lv." + charData.lv + " +" + charData.plus;
		m_TxtAbility.text = "HP " + charData.maxhp + " STR " + charData.str + " DEF " + charData.def + " INT " + charData.inte + " RES " + charData.res;
	}
}
