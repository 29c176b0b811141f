/*
 * Draws an ActiveSkillData on an icon cell: its sprite goes on the cell's Image, which is added
 * when missing, and its name and level go into child texts through LegendCharIcon.SetText, which
 * makes those children as needed.
 */
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// An active skill's icon with its name and, when asked, its level.
/// </summary>
public class LegendSkillIcon : IconView
{
	private bool m_ShowLv;

	public LegendSkillIcon(ActiveSkillData skillData, bool showLv)
	{
		obj = skillData;
		m_ShowLv = showLv;
	}

	public static IconView Create(ActiveSkillData skillData, bool showLv, bool enableLongTouch, int fontSize)
	{
		return new LegendSkillIcon(skillData, showLv);
	}

	public override void OnView()
	{
		ActiveSkillData skillData = (ActiveSkillData)obj;
		PNGs.SetImage(comIcon.GetComponent<Image>() ?? comIcon.gameObject.AddComponent<Image>(), skillData.GetIconSpriteName());
		LegendCharIcon.SetText(comIcon, "Name", skillData.GetSkillName());
		// With showLv false the Lv text is set empty rather than left alone, so a reused cell
		// drops an earlier level.
		LegendCharIcon.SetText(comIcon, "Lv", m_ShowLv ? "Lv." + skillData.lv : string.Empty);
	}
}
