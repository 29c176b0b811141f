/*
 * Shows one material's icon and, under it, the localized names of the levels in its
 * searchLevelIds, one per line.
 */
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// A material and the names of the levels that drop it.
/// </summary>
public class UISearchMaterial : MonoBehaviour
{
	[SerializeField]
	private ComIcon m_Icon;
	[SerializeField]
	private Text m_TxtLevels;
	[SerializeField]
	private Button m_BtnEsc;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public void Refresh(BaseTxtItemData itemData)
	{
		m_Icon.SetupIcon(LegendItemIcon.Create(itemData, false));
		string levels = string.Empty;
		foreach (int levelId in itemData.searchLevelIds)
		{
			TXTlevel level = LevelReader.GetInstance().GetTable(levelId);
			// Ids with no level row are skipped, and TrimEnd drops the last line break, so an
			// empty list leaves the text empty.
			if (level != null)
			{
				levels += LocalizationManager.GetInstance().GetString(level.name) + "\n";
			}
		}
		m_TxtLevels.text = levels.TrimEnd('\n');
	}
}
