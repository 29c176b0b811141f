/*
 * Runs the map screen in layers. Init wires the escape, battle and sweep buttons to the
 * LogicMapScene and hands the stage to the chapter map. ShowDetailLevels fills the level list for
 * one chapter and difficulty, and tapping an open level calls ShowLevel, which fills the detail
 * panel. m_LevelId and m_Difficulty carry those choices to the battle and sweep buttons.
 */
using System.Collections.Generic;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// The world map's screen: the chapters of a stage (UIChapterMap), the levels of the chapter
/// picked (open ones after the level before them is cleared), and a level's details with its
/// battle button.
/// </summary>
public class UIMap : BaseUGUI
{
	public LogicMapScene mController;
	public GameObject btnESC;

	[SerializeField]
	private UIChapterMap m_ChapterMap;
	[SerializeField]
	private ComIconLayoutGroup m_Levels;
	[SerializeField]
	private GameObject m_Detail;
	[SerializeField]
	private Text m_DetailName;
	[SerializeField]
	private Text m_DetailInfo;
	[SerializeField]
	private GameObject m_BtnBattle;
	[SerializeField]
	private GameObject m_BtnSweep;

	/// <summary>
	/// ShowLevel and ShowDetailLevels set these, and the button lambdas read them at tap time, so
	/// battle and sweep use the level and difficulty shown last.
	/// </summary>
	private int m_LevelId;
	private int m_Difficulty;

	public UIChapterMap chapterMap
	{
		get
		{
			return m_ChapterMap;
		}
	}

	public void Init(int stage)
	{
		AddBtnDelegateEvent(btnESC, go => mController.ClickEsc());
		AddBtnDelegateEvent(m_BtnBattle, go => mController.GoBattle(m_LevelId, m_Difficulty));
		AddBtnDelegateEvent(m_BtnSweep, go => mController.OpenSweep(m_LevelId));
		// Taps on icons that are not open are ignored, and view.obj is read as the level id.
		ComSelect.Build<ComSingleSelectOnlyTap>(m_Levels.gameObject).onSelect = view =>
		{
			if (((MapLevelIcon)view).isOpen)
			{
				ShowLevel((int)view.obj);
			}
		};
		m_Levels.SetSelectHandler(m_Levels.GetComponent<ComSingleSelectOnlyTap>());
		// The detail panel and both buttons stay hidden until a level is tapped.
		m_Detail.SetActive(false);
		m_BtnBattle.SetActive(false);
		m_BtnSweep.SetActive(false);
		m_ChapterMap.uiMap = this;
		m_ChapterMap.stage = stage;
		// The chapter map's own escape goes the same way as btnESC.
		m_ChapterMap.onTapEsc = () => mController.ClickEsc();
		m_ChapterMap.gameObject.SetActive(true);
		m_ChapterMap.Refresh();
	}

	/// <summary>
	/// The levels of the chapter (chapterIndex from 0) at the difficulty.
	/// </summary>
	public void ShowDetailLevels(int stage, int chapterIndex, int difficulty)
	{
		m_Difficulty = difficulty;
		// chapterIndex counts from 0 but the table is read with chapterIndex + 1, so index 2 reads
		// row 3.
		TXTchapter chapter = ChapterReader.GetInstance().GetTable(chapterIndex + 1);
		List<IconView> levels = new List<IconView>();
		foreach (int id in new[] { chapter.level_1, chapter.level_2, chapter.level_3, chapter.level_4, chapter.level_5, chapter.level_6, chapter.level_7, chapter.level_8, chapter.level_9, chapter.level_10 })
		{
			// A slot id of 0, or a level with no row at this difficulty, is left out, so a chapter
			// may show fewer than ten icons.
			if (id != 0 && LevelReader.GetInstance().GetTable(id, difficulty) != null)
			{
				levels.Add(new MapLevelIcon(id, GameData.GetInstance().IsLevelOpen(id, difficulty)));
			}
		}
		m_Levels.SetIconData(levels);
		m_Levels.Build(true, false);
	}

	private void ShowLevel(int levelId)
	{
		m_LevelId = levelId;
		TXTlevel level = LevelReader.GetInstance().GetTable(levelId, m_Difficulty);
		m_Detail.SetActive(true);
		m_BtnBattle.SetActive(true);
		// Sweep shows only at difficulty 1, and only when the first flag isLevelPass returns for
		// the level is set.
		m_BtnSweep.SetActive(m_Difficulty == 1 && GameData.GetInstance().isLevelPass(levelId)[0]);
		m_DetailName.text = LocalizationManager.GetInstance().GetString(level.name);
		string drops = string.Empty;
		// Drop slots of 0 are skipped, and each name gets a leading space that Trim removes from
		// the first, so two drops read "A B".
		foreach (int drop in new[] { level.drop_icon1, level.drop_icon2, level.drop_icon3, level.drop_icon4 })
		{
			if (drop != 0)
			{
				drops += " " + LocalizationManager.GetInstance().GetString(ItemReader.GetInstance().GetTable(drop).name);
			}
		}
		m_DetailInfo.text = LocalizationManager.GetInstance().GetString("${UI_MAP_LEVEL_INFO}", level.cost, level.exp, level.money, drops.Trim());
	}
}
