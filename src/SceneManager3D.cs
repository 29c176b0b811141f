using System.Collections;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The battle scene's manager (the object SceneManager3D of a battle scene): makes the battle of
/// BattleOriginalInfo, plays it turn by turn on the HUD, and when it is over sends the orders given
/// to the server, which settles it. A battle of no server id (a six-man battle) settles at once.
/// </summary>
public class SceneManager3D : MonoBehaviour
{
	private static SceneManager3D s_Instance;

	/// <summary>
	/// Seconds a turn is shown.
	/// </summary>
	public static float turnTime = 1f;

	public BattleManager battleManager;
	public bool isStoryState;
	public bool isOver;
	public bool isShitNet;
	public bool isRigged;
	public bool TeachDemoBacker;
	public List<string> frNameList = new List<string>();
	public Transform[] positions;

	private BattleRunner m_Runner;
	private GameObject m_HUD;
	private GameObject m_ActorHUD;
	private Actor3D[] m_Actors = new Actor3D[12];

	public static SceneManager3D GetInstance()
	{
		if (s_Instance == null)
		{
			GameObject go = GameObject.Find("SceneManager3D");
			s_Instance = go == null ? null : go.GetComponent<SceneManager3D>();
		}
		return s_Instance;
	}

	void Awake()
	{
		s_Instance = this;
	}

	void OnDestroy()
	{
		if (m_HUD != null)
		{
			Destroy(m_HUD);
		}
		if (m_ActorHUD != null)
		{
			Destroy(m_ActorHUD);
		}
	}

	public void Launch(UnityAction onLaunched)
	{
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		PCharacter[] attackers = new PCharacter[6];
		for (int i = 0; i < 6; i++)
		{
			attackers[i] = GameData.GetInstance().GetCharacterByID(info.AttackerFormationList.positions[i]);
		}
		if (info.SixManCharacter != null && info.SixManPos >= 0)
		{
			attackers[info.SixManPos] = info.SixManCharacter;
		}
		if (!info.IsRep)
		{
			POrderListManager.getInstance().orderPacker.ordersPack.Clear();
		}
		m_Runner = new BattleRunner(info.Seed, attackers, info.EnemyWaves, info.LevelID);
		battleManager = m_Runner.battleManager;
		GameApp.GetInstance().battleManager = battleManager;
		m_HUD = UIRootScript.InstallUIPrefab("UI/Battle/HUDBattle");
		ShowTurn();
		onLaunched();
		StartCoroutine(PlayBattle());
	}

	private IEnumerator PlayBattle()
	{
		List<int> pack = POrderListManager.getInstance().orderPacker.ordersPack;
		while (!m_Runner.IsOver)
		{
			yield return new WaitForSeconds(turnTime);
			m_Runner.NextTurn(OrderPacker.Unpack(pack, battleManager.GPlayer.turnList.Count + 1));
			BattleReconnecter.SaveOrders();
			ShowTurn();
		}
		isOver = true;
		if (string.IsNullOrEmpty(BattleOriginalInfo.GetInstance().BattleID))
		{
			BattleOriginalInfo.GetInstance().Result = battleManager.GPlayer.winTeam == 0;
			isRigged = true;
		}
		else
		{
			SendOrderGather();
		}
	}

	/// <summary>
	/// Sends the orders given in the battle to the server for its settlement.
	/// </summary>
	public void SendOrderGather()
	{
		NetworkManager.GetHandler().SendRequest(new SendOrdersRequest(BattleOriginalInfo.GetInstance().BattleID, POrderListManager.getInstance().orderPacker.ordersPack));
	}

	private void ShowTurn()
	{
		GPlayer player = battleManager.GPlayer;
		string state = player.winTeam == -1 ? string.Empty : player.winTeam == 0 ? " WIN" : " LOSE";
		m_HUD.transform.Find("Turn").GetComponent<Text>().text = "Turn " + player.turnList.Count + " Wave " + m_Runner.Wave + state;
		foreach (Character c in battleManager.GetCharacterList())
		{
			if (c.cType == CharacterType.None)
			{
				continue;
			}
			Text text = m_HUD.transform.Find("Pos" + c.PosID).GetComponent<Text>();
			text.text = CharacterReader.GetInstance().GetTable((int)c.cType).name + " HP " + c.cAttribute.HP + "/" + c.cAttribute.value[CharAttrType.MaxHP] + " MP " + c.cAttribute.MP;
		}
		ShowActors();
	}

	/// <summary>
	/// One actor a living character: a new one (a wave's enemy) appears, the others show the last
	/// turn, the dead go. The slots stand in two rows a side, the enemies' facing the player's.
	/// </summary>
	private void ShowActors()
	{
		if (m_ActorHUD == null)
		{
			m_ActorHUD = UIRootScript.InstallUIPrefab("UI/Battle/HUD");
			positions = new Transform[12];
			for (int i = 0; i < 12; i++)
			{
				positions[i] = new GameObject("Slot" + i).transform;
				positions[i].SetParent(transform, false);
				positions[i].position = new Vector3(i % 3 * 2f - 2f, 0f, (i < 6 ? -1f : 1f) * (3f + i % 6 / 3 * 3f));
			}
		}
		List<Turn> turns = battleManager.GPlayer.turnList;
		Turn turn = turns.Count > 0 ? turns[turns.Count - 1] : null;
		for (int i = 0; i < 12; i++)
		{
			Character c = battleManager.GetCharacter(i);
			if (m_Actors[i] != null && (m_Actors[i].character != c || c.IsDead))
			{
				m_Actors[i].DoDead();
				m_Actors[i] = null;
			}
			if (m_Actors[i] != null)
			{
				m_Actors[i].ShowTurn(turn);
			}
			else if (c != null && c.cType != CharacterType.None && !c.IsDead)
			{
				m_Actors[i] = Actor3D.Create(c);
				m_Actors[i].MoveAppear(AppearType.Common);
			}
		}
	}

	/// <summary>
	/// Tells the level's story for the state; no story is known yet, so none is told.
	/// </summary>
	public void OpenStoryMode(int levelId, int index, int storyState)
	{
		isStoryState = false;
	}

	/// <summary>
	/// Keeps the scene's bundle loaded when the scene is left: no scene change unloads it.
	/// </summary>
	public void DontDestroyBundle()
	{
	}

	public IEnumerator DoWaitForCondition(LegendRoot.CoroutineCondition condition, UnityAction dodo)
	{
		while (!condition())
		{
			yield return 0;
		}
		dodo();
	}
}
