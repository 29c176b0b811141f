using System.Collections.Generic;
using g.save;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// The world map, from the city or back from a battle, opened on a region (-1: the stage of the
/// chapter being played).
/// </summary>
public class LogicMapScene : ComLevelObj
{
	private int m_RegionIndex;
	private UIMap m_UIMap;
	private MapSweepScript m_Sweep;
	private int m_SweepLevelId;

	public LogicMapScene(bool isFromMainCity, int regionIndex)
	{
		m_RegionIndex = regionIndex;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		NetworkManager.GetHandler().RegisterResponseReceiver(1083, OnQuickClear);
		LoadLevelByAssetbundle(ConstantData.LEVEL_MAP);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(1083, OnQuickClear);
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

	/// <summary>
	/// The sweep dialog of a cleared level (normal difficulty): its drops, the tickets held and
	/// the most sweeps allowed now.
	/// </summary>
	public void OpenSweep(int levelId)
	{
		m_SweepLevelId = levelId;
		m_Sweep = UIRootScript.InstallUIPrefab("UI/Map/MapSweep").GetComponent<MapSweepScript>();
		m_Sweep.SetDropList(levelId, 1);
		m_Sweep.SetMultipleTimes(GoIntoBattle.GetInstace().GetMaxSweepTimes(levelId));
		m_Sweep.onSweep = times => GoIntoBattle.GetInstace().SendQuickClearRequest(levelId, times);
		m_Sweep.onCloseBtn = CloseSweep;
	}

	private void CloseSweep()
	{
		UIRootScript.UninstallUIPrefab(m_Sweep.gameObject);
		m_Sweep = null;
	}

	/// <summary>
	/// The gains are read against the data before the reply is applied; the sweeps made are the
	/// energy spent over the level's cost, each worth the level's exp.
	/// </summary>
	private void OnQuickClear(LResponse response)
	{
		QuickClearResponse reply = (QuickClearResponse)response;
		BattleOriginalInfo.GetInstance().LevelID = m_SweepLevelId;
		SweepInfo info = new SweepInfo(reply.Player, reply.Params);
		g.txt.TXTFactory.TXTlevel level = legend.battle.logic.LevelReader.GetInstance().GetTable(m_SweepLevelId);
		int times = (info.prevEnergy - info.nextEnergy) / level.cost;
		GameData.GetInstance().quickVictoryTimes[m_SweepLevelId] = GameData.GetInstance().GetAlreadyQuickVictoryTimes(m_SweepLevelId) + times;
		GameData.GetInstance().PlayerReplace2(reply.Player);
		CloseSweep();
		List<IconView> icons = new List<IconView>();
		if (info.itemsGet != null)
		{
			foreach (BaseTxtItemData item in info.itemsGet)
			{
				icons.Add(LegendItemIcon.Create(item));
			}
		}
		LegendRoot.GetInstance().PopConfirmIconDialog(string.Empty, LocalizationManager.GetInstance().GetString("${UI_MAP_SWEEP_RESULT}", level.exp * times, info.goldGet), icons);
	}
}
