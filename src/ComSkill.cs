using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill's icon with its name and level.
/// </summary>
public class ComSkill : MonoBehaviour
{
	[SerializeField]
	Image m_ImgIcon;
	[SerializeField]
	Text m_TxtName;
	[SerializeField]
	Text m_TxtLv;

	public void Set(ISkillData skillData)
	{
		Libra.Unity.UI.PNGs.SetImage(m_ImgIcon, skillData.GetIconSpriteName());
		m_TxtName.text = skillData.GetSkillName();
		m_TxtLv.text = "Lv." + skillData.GetSkillLevel();
	}
}
