using com.tellaren.legend.net.protocol;

/// <summary>
/// The server's settlement of the battle (pushed): the player after it and whether it was won.
/// The battle is over, so its record is dropped.
/// </summary>
public class BattleResultResponse : GResponse
{
	public PPlayer Player
	{
		get
		{
			return Get(1) as PPlayer;
		}
	}

	public bool IsWin
	{
		get
		{
			return GetBool(2);
		}
	}

	protected override void OnReceive()
	{
		BattleOriginalInfo.GetInstance().Result = IsWin;
		BattleReconnecter.BattleOverRecord(BattleReconnecter.GetRepIndex());
	}
}
