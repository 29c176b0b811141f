using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.save;
using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// The formation screen's logic: formationNum saved formations of six places each (own
/// characters by server id in armyIDArray; the companion, when one is taken, on place sixManIndex),
/// the one shown being DefaultArmy.
/// </summary>
public abstract class UIFormationNewController : LIBUnityUIObj<UIFormationNew>
{
	protected PCharacter sixManCharacter;
	protected int sixManIndex = -1;
	protected int[] armyIDArray = new int[6];
	protected FormationScript m_FormationScript;
	protected int DefaultArmy;
	protected int formationNum = 3;

	private int m_MaxCharacter = 5;

	/// <summary>
	/// At most max own characters may be placed (5 by default, leaving a place to the companion).
	/// </summary>
	public void ModifyMaxCharacter(int max)
	{
		m_MaxCharacter = max;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Formation/UIFormationNew", string.Empty);
		m_FormationScript = UIScript.GetComponentInChildren<FormationScript>();
		int index;
		DefaultArmy = int.TryParse(SaveDataByKeyValue.GetStringWithPid("NowIndexOFFormation"), out index) ? index % formationNum : 0;
		UIScript.SetController(this);
		SetNowShowFormation();
		UIScript.ModifyItem(DefaultArmy);
	}

	public abstract void OnSwitchFormation(bool direction);

	/// <summary>
	/// Loads the formation DefaultArmy; characters the player no longer has leave it, and the
	/// companion goes on the first free place.
	/// </summary>
	protected void SetNowShowFormation()
	{
		List<int> saved = GameData.GetInstance().GetFormation(DefaultArmy).positions;
		for (int i = 0; i < 6; i++)
		{
			armyIDArray[i] = GameData.GetInstance().GetCharacterByID(saved[i]) != null ? saved[i] : 0;
		}
		sixManIndex = -1;
		if (sixManCharacter != null)
		{
			sixManIndex = System.Array.IndexOf(armyIDArray, 0);
		}
		OnFormationChanged();
	}

	public PCharacter[] GetPlaced()
	{
		PCharacter[] placed = new PCharacter[6];
		for (int i = 0; i < 6; i++)
		{
			placed[i] = i == sixManIndex ? sixManCharacter : GameData.GetInstance().GetCharacterByID(armyIDArray[i]);
		}
		return placed;
	}

	public List<PCharacter> GetUnplaced()
	{
		List<PCharacter> list = new List<PCharacter>();
		foreach (PCharacter c in GameData.GetInstance().Player.character)
		{
			if (System.Array.IndexOf(armyIDArray, c.id) < 0)
			{
				list.Add(c);
			}
		}
		if (sixManCharacter != null && sixManIndex < 0)
		{
			list.Insert(0, sixManCharacter);
		}
		return list;
	}

	/// <summary>
	/// Puts the character on the first free place, if the limit allows it.
	/// </summary>
	public void PutOn(PCharacter character)
	{
		int free = -1;
		for (int i = 0; i < 6 && free < 0; i++)
		{
			if (armyIDArray[i] == 0 && i != sixManIndex)
			{
				free = i;
			}
		}
		if (free < 0)
		{
			return;
		}
		if (character == sixManCharacter)
		{
			sixManIndex = free;
		}
		else
		{
			int count = 0;
			foreach (int id in armyIDArray)
			{
				count += id != 0 ? 1 : 0;
			}
			if (count >= m_MaxCharacter)
			{
				LegendRoot.GetInstance().PopAutoFadeTips(LocalizationManager.GetInstance().GetString("${UI_WARNING_45}", m_MaxCharacter));
				return;
			}
			armyIDArray[free] = character.id;
		}
		OnFormationChanged();
	}

	public void TakeOff(int place)
	{
		if (place == sixManIndex)
		{
			sixManIndex = -1;
		}
		else if (place >= 0)
		{
			armyIDArray[place] = 0;
		}
		OnFormationChanged();
	}

	private void OnFormationChanged()
	{
		GameData.GetInstance().originalInFormationChar.Clear();
		GameData.GetInstance().originalInFormationCharConst.Clear();
		PCharacter[] placed = GetPlaced();
		for (int i = 0; i < 6; i++)
		{
			if (placed[i] != null)
			{
				(i == sixManIndex ? GameData.GetInstance().originalInFormationCharConst : GameData.GetInstance().originalInFormationChar).Add(placed[i]);
			}
		}
		m_FormationScript.ShowCharacters(placed);
		UIScript.Refresh();
	}

	/// <summary>
	/// The companion's player id when the companion is placed, else null.
	/// </summary>
	protected sbyte[] ProcessFriendID()
	{
		return sixManCharacter != null && sixManIndex >= 0 ? sixManCharacter.playerId : null;
	}

	protected void SaveToBattleOriginalInfo()
	{
		FormationList formation = new FormationList();
		formation.id = DefaultArmy;
		formation.positions = new List<int>(armyIDArray);
		BattleOriginalInfo.GetInstance().AttackerFormationList = formation;
		BattleOriginalInfo.GetInstance().SixManCharacter = sixManIndex >= 0 ? sixManCharacter : null;
		BattleOriginalInfo.GetInstance().SixManPos = sixManIndex;
	}

	/// <summary>
	/// Sends the formation shown to the server (1011), and keeps it.
	/// </summary>
	protected void ClickSaveFormation()
	{
		FormationList formation = GameData.GetInstance().GetFormation(DefaultArmy);
		formation.positions = new List<int>(armyIDArray);
		NetworkManager.GetHandler().SendRequest(new SaveFormationRequest(formation));
	}
}
