using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine.Events;

/// <summary>
/// The settlement screen of a battle: the player before it against the player the server sent
/// after it (exp, gold, each character's exp and level, the items gained); back to the town, or,
/// after a won main level, on to the next one.
/// </summary>
public class UISettlementController : LIBUnityUIObj<UISettlement>
{
	public delegate void NoParamFunc();
	public delegate void OneIntFunc(int value);

	public NoParamFunc transportToGotoGemDrawCard;
	public NoParamFunc transPortHandle;
	public OneIntFunc goSixmanHandle;
	public UnityAction showLevelUpUIHandle;
	public bool needShowArenaHighestUI;

	private PPlayer m_Old;
	private PPlayer m_New;

	/// <summary>
	/// Only the result: nothing gained.
	/// </summary>
	public void SetData()
	{
		m_Old = null;
		m_New = null;
	}

	public void SetData(PPlayer oldPlayer, PPlayer newPlayer, List<PCharacter> newCharacters, Dictionary<int, int> itemNums)
	{
		m_Old = oldPlayer;
		m_New = newPlayer;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Settlement/UISettlement", string.Empty);
		UIScript.onBack = () => transPortHandle();
		UIScript.onNext = () => goSixmanHandle(BattleOriginalInfo.GetInstance().LevelID + 1);
		string gains = string.Empty;
		string characters = string.Empty;
		string items = string.Empty;
		if (m_New != null)
		{
			gains = "EXP +" + (m_New.exp - m_Old.exp + (m_New.lv > m_Old.lv ? m_Old.exp : 0)) + "  Lv" + m_New.lv + "  Gold +" + (m_New.goldCoin - m_Old.goldCoin);
			foreach (PCharacter c in m_New.character)
			{
				PCharacter before = m_Old.character.Find(o => o.id == c.id);
				characters += CharacterReader.GetInstance().GetTable(c.characterId).name + " Lv" + c.lv + " EXP +" + (before == null ? c.exp : c.exp - before.exp) + "\n";
			}
			foreach (PItem item in m_New.items)
			{
				int gained = item.num - GameData.GetInstance().GetItemNum(item.itemId, m_Old.items);
				if (gained > 0)
				{
					items += LocalizationManager.GetInstance().GetString(ItemReader.GetInstance().GetTable(item.itemId).name) + " x" + gained + "\n";
				}
			}
		}
		bool win = BattleOriginalInfo.GetInstance().Result;
		bool next = win && BattleOriginalInfo.GetInstance().BattleType == ConstantData.BT_PlotlineBattle && goSixmanHandle != null
			&& LevelReader.GetInstance().GetTable(BattleOriginalInfo.GetInstance().LevelID + 1) != null;
		UIScript.Show(win, gains, characters.TrimEnd('\n'), items.TrimEnd('\n'), next);
		if (showLevelUpUIHandle != null)
		{
			showLevelUpUIHandle();
		}
	}
}
