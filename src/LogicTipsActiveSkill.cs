/*
 * Opens the active-skill tips popup: OnCreate loads its prefab, makes escape call Finish, then
 * fills it with the skill data passed to the constructor.
 */
using UnityEngine;
using Libra.Unity.UI;

using UnityEngine.UI;

public class LogicTipsActiveSkill : LIBUnityUIObj<UITipsActiveSkill>
{
	private ISkillData m_SkillData;

	public LogicTipsActiveSkill (ISkillData skillData)
	{
		m_SkillData = skillData;
	}

	protected override void OnCreate ()
	{
		base.OnCreate();
		SetPrefab("UI/Tips/UITipsActiveSkill", string.Empty);
		this.UIScript.onTapEsc = this.Finish;
		this.UIScript.Refresh(m_SkillData);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
