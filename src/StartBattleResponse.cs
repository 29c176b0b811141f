using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// A battle started: its id, the seed of its random stream, the enemy waves, and the player with
/// the energy spent (which becomes GameData's on arrival).
/// </summary>
public class StartBattleResponse : GResponse
{
	public string BattleID
	{
		get
		{
			return GetString(1);
		}
	}

	public long Seed
	{
		get
		{
			return GetLong(2);
		}
	}

	public List<int> EnemyWaves
	{
		get
		{
			return Get(3) as List<int>;
		}
	}

	public PPlayer Player
	{
		get
		{
			return Get(4) as PPlayer;
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(Player);
	}
}
