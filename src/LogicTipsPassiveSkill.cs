using Libra.Unity.UI;

/// <summary>
/// A passive skill's tip, drawn like an active skill's.
/// </summary>
public class LogicTipsPassiveSkill : LIBUnityUIObj<UITipsActiveSkill>
{
	private PassiveSkillData m_SkillData;

	public LogicTipsPassiveSkill(PassiveSkillData skillData)
	{
		m_SkillData = skillData;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Tips/UITipsPassiveSkill", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.Refresh(m_SkillData);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
