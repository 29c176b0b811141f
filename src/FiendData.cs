using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// The player's fiend as its screen shows it: the record from the player's data, the boss of its
/// level's wave at the fiend's level, its backgrounds by element, the challenges and the countdowns.
/// </summary>
public class FiendData
{
	public PFiend fiendInfo;
	public CharacterData charData;
	public string bgSpriteName;
	public string bgBloodBar;
	public int maxChallengeNum;
	public int currentChallengeNum;
	public CountDownData fiendRefreshCountDownData;
	public CountDownData challengeNumRevCountDown;

	public FiendData()
	{
		PPlayer player = GameData.GetInstance().Player;
		fiendInfo = player == null || player.playerFight == null ? null : player.playerFight.fiend;
		if (fiendInfo == null)
		{
			return;
		}
		charData = RaidBossData.CreateBoss(LevelFiendReader.GetInstance().GetTable(fiendInfo.levelID).enemy_wave_1, fiendInfo.fiendLv);
		int element = fiendInfo.levelID % 10000 / 1000;
		bgSpriteName = "fiend_bg_" + element;
		bgBloodBar = "fiend_blood_" + element;
		maxChallengeNum = GFormula.runIntFormula("fiend_challenge_max");
		currentChallengeNum = fiendInfo.challengeNum;
		fiendRefreshCountDownData = new CountDownData(fiendInfo.refreshTime);
		challengeNumRevCountDown = new CountDownData(fiendInfo.recoverTime);
	}

	/// <summary>
	/// The level's drops, written "itemId:count,...".
	/// </summary>
	public List<BaseTxtItemData> GetDropList(TXTlevelfiend txtLevelFiend)
	{
		List<BaseTxtItemData> list = new List<BaseTxtItemData>();
		foreach (string drop in txtLevelFiend.drop.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] idNum = drop.Split(':');
			list.Add(BaseTxtItemData.Create(int.Parse(idNum[0]), int.Parse(idNum[1])));
		}
		return list;
	}
}
