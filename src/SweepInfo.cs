/*
 * Builds a summary of one sweep's rewards by comparing the player state returned by the server
 * with the values still held in GameData, so it must be constructed before GameData takes on the
 * new player. Gold, level, energy and per-character experience are before/after pairs. Experience
 * gained comes from the level table, and items and new characters come from the response.
 */
using System.Collections.Generic;
using g.save;
using com.tellaren.legend.net.protocol;
using static g.txt.TXTFactory;
using legend.battle.logic;

public class SweepInfo
{
	private int m_GoldGet;

	private int m_ExpGet;

	private int m_PrevLv;

	private int m_NextLv;

	private int m_PrevEnergy;

	private int m_NextEnergy;

	private List<BaseTxtItemData> m_ItemsGet;

	private List<CharacterData> m_CharactersGet;

	private List<CharacterData> m_PrevCharacters;

	private List<CharacterData> m_NextCharacters;

	public int goldGet
	{
		get
		{
			return m_GoldGet;
		}
	}

	public int expGet
	{
		get
		{
			return m_ExpGet;
		}
	}

	public int prevLv
	{
		get
		{
			return m_PrevLv;
		}
	}

	public int nextLv
	{
		get
		{
			return m_NextLv;
		}
	}

	public int prevEnergy
	{
		get
		{
			return m_PrevEnergy;
		}
	}

	public int nextEnergy
	{
		get
		{
			return m_NextEnergy;
		}
	}

	public List<BaseTxtItemData> itemsGet
	{
		get
		{
			return m_ItemsGet;
		}
	}

	public List<CharacterData> charactersGet
	{
		get
		{
			return m_CharactersGet;
		}
	}

	public List<CharacterData> prevCharacters
	{
		get
		{
			return m_PrevCharacters;
		}
	}

	public List<CharacterData> nextCharacters
	{
		get
		{
			return m_NextCharacters;
		}
	}

	public SweepInfo(PPlayer newPlayer, PDownloadParams pParams)
	{
		// For example, 1500 gold from the server against 1200 held locally gives 300.
		m_GoldGet = newPlayer.goldCoin - GameData.GetInstance().money;
		TXTlevel table = LevelReader.GetInstance().GetTable(BattleOriginalInfo.GetInstance().LevelID);
		// Without a table row only goldGet is filled; the other values stay 0 and the lists stay
		// null.
		if (table == null)
		{
			return;
		}
		m_ExpGet = table.play_exp;
		m_PrevLv = GameData.GetInstance().playerLv;
		m_PrevEnergy = GameData.GetInstance().playerEnergy;
		m_NextLv = newPlayer.lv;
		if (newPlayer.playerFight != null)
		{
			m_NextEnergy = newPlayer.playerFight.energy;
		}
		if (newPlayer.items != null)
		{
			m_ItemsGet = BaseTxtItemData.Create(newPlayer.items);
		}
		if (newPlayer.character != null)
		{
			m_PrevCharacters = new List<CharacterData>();
			m_NextCharacters = new List<CharacterData>();
			foreach (PCharacter item in newPlayer.character)
			{
				CharacterData characterDataByID = GameData.GetInstance().GetCharacterDataByID(item.id);
				// Characters not held locally are skipped, so the prev and next lists stay
				// index-aligned but may be shorter than the response.
				if (characterDataByID != null)
				{
					characterDataByID = CharacterData.Copy(characterDataByID);
					// When the server level is higher, one level's worth (the local maxExp) is
					// added. Local lv 5, exp 80 and maxExp 100 against server lv 6 and exp 30
					// gives 30 - 80 + 100 = 50.
					int tobeAddExp = ((item.lv <= characterDataByID.lv) ? (item.exp - characterDataByID.exp) : (item.exp - characterDataByID.exp + characterDataByID.maxExp));
					CharacterData value = CharacterData.UpgradeNewCharacter(characterDataByID, tobeAddExp);
					m_PrevCharacters.Add(characterDataByID);
					m_NextCharacters.Add(value);
				}
			}
		}
		if (pParams != null && pParams.characters != null)
		{
			m_CharactersGet = new List<CharacterData>();
			foreach (PCharacter character in pParams.characters)
			{
				m_CharactersGet.Add(new CharacterData(character, CharacterOwnership.Self));
			}
		}
	}
}
