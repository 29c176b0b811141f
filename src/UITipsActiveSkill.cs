/*
 * Fills a skill tip: ComSkill shows the skill, and the text shows its description once unlocked,
 * otherwise its unlock description.
 */
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill's tip: icon, name, level and description.
/// </summary>
public class UITipsActiveSkill : BaseUGUI
{
	[SerializeField]
	Button m_BtnEsc;
	[SerializeField]
	ComSkill m_ComSkill;
	[SerializeField]
	Text m_TxtDesc;

	public UnityEngine.Events.UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public void Refresh(ISkillData skillData)
	{
		m_ComSkill.Set(skillData);
		m_TxtDesc.text = skillData.isUnlock() ? skillData.GetSkillDesc() : skillData.GetUnlockDesc();
	}
}
