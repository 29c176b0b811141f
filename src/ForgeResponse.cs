using com.tellaren.legend.net.protocol;

/// <summary>
/// The player's changed fields and the record id of the forged piece, both taken into GameData.
/// </summary>
public class ForgeResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(Get(1) as PPlayer);
		GameData.GetInstance().NewEquipmentIdList.Add(GetInt(2));
	}
}
