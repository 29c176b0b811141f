using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using LitJson;
using legend.battle.logic;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// The ids of the tutorials the player has finished, sent with the player's data.
	/// </summary>
	public byte[] finishedTutorials = new byte[0];

	public bool isHasSpecialShopRefresh;

	public string playerName
	{
		get { return Player.name; }
	}

	public int playerLv
	{
		get { return Player.lv; }
	}

	public int gem
	{
		get { return Player.goldCoin; }
	}

	/// <summary>
	/// A player enters for the first time until the first character is chosen.
	/// </summary>
	public bool isFirstEnter
	{
		get { return Player.initCharacterId == 0; }
	}

	public string pid16
	{
		get { return Convert.ToHexString((byte[])(Array)Player.pid).ToLowerInvariant(); }
	}

	public long pid
	{
		get { return BitConverter.ToInt64((byte[])(Array)Player.pid, 0); }
	}

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		finishedTutorials = new byte[0];
		isHasSpecialShopRefresh = false;
	}

	public string GetLanCode()
	{
		return LocalizationManager.GetInstance().GetLanguageSuffix();
	}

	/// <summary>
	/// Whether the player owns a character of the main character group.
	/// </summary>
	public bool IsExistOneGroupCharacter(int groupId)
	{
		foreach (PCharacter character in Player.character)
		{
			if (CharacterReader.GetInstance().GetTable(character.characterId).group == groupId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The special shop's goods change at the server's midnight.
	/// </summary>
	public DateTime GetSpecialShopRefreshTime()
	{
		return TimeUtil.GetNetworkTime().Date.AddDays(1);
	}

	/// <summary>
	/// The tournament's week ends at the server's Monday midnight, as an OLE date (days) so that
	/// callers can spread the reward requests by a fraction of a day.
	/// </summary>
	public double GetTournamentWeekRewardTime()
	{
		DateTime today = TimeUtil.GetNetworkTime().Date;
		return today.AddDays(7 - ((int)today.DayOfWeek + 6) % 7).ToOADate();
	}
}
