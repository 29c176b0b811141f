using g.save;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// The world map, from the city or back from a battle, opened on a region (-1: the stage of the
/// chapter being played).
/// </summary>
public class LogicMapScene : ComLevelObj
{
	private bool m_IsFromMainCity;
	private int m_RegionIndex;
	private UIMap m_UIMap;

	public LogicMapScene(bool isFromMainCity, int regionIndex)
	{
		m_IsFromMainCity = isFromMainCity;
		m_RegionIndex = regionIndex;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_MAP);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_UIMap != null)
		{
			UIRootScript.UninstallUIPrefab(m_UIMap.gameObject);
		}
	}

	protected override void OnLevelLoadFinish()
	{
		foreach (string key in new[] { "HardLevel_PreIDMaxPopedNewUnLock", "ChapterID_MaxPopedNewUnLock" })
		{
			if (string.IsNullOrEmpty(SaveDataByKeyValue.GetStringWithPid(key)))
			{
				SaveDataByKeyValue.SetStringWithPid(key, "0");
			}
		}
		m_UIMap = UIRootScript.InstallUIPrefab("UI/Map/UIMap").GetComponent<UIMap>();
		m_UIMap.mController = this;
		m_UIMap.Init(m_RegionIndex >= 0 ? m_RegionIndex : GameData.GetInstance().GetCurrentChapterIndex() / 4);
	}

	public void ClickEsc()
	{
		LegendRoot.GetInstance().GotoCity();
	}

	public void SetMouseCameraScriptActive(bool active)
	{
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		if (camera != null && camera.GetComponent<MouseCameraScript>() != null)
		{
			camera.GetComponent<MouseCameraScript>().enabled = active;
		}
	}

	public int GetMaxClearLevelID()
	{
		return GameData.GetInstance().GetMaxClearLevelID();
	}

	/// <summary>
	/// The chapters whose first level is not open yet cannot be picked.
	/// </summary>
	public void SetChapterButtons()
	{
		for (int i = 0; i < 4; i++)
		{
			g.txt.TXTFactory.TXTchapter chapter = legend.battle.logic.ChapterReader.GetInstance().GetTable(m_UIMap.chapterMap.stage * 4 + i + 1);
			if (!GameData.GetInstance().IsLevelOpen(chapter.level_1, 1))
			{
				m_UIMap.chapterMap.DisableButton(i);
			}
		}
	}

	/// <summary>
	/// A main level's battle at the difficulty (1 normal, 2 hard).
	/// </summary>
	public void GoBattle(int levelId, int difficulty)
	{
		BattleOriginalInfo.GetInstance().BattleType = ConstantData.BT_PlotlineBattle;
		GoIntoBattle.GetInstace().GotoSixMan(levelId, difficulty - 1);
	}
}
