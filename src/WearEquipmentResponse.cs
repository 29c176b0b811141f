using com.tellaren.legend.net.protocol;

/// <summary>
/// Carries the player's changed fields, applied to GameData on arrival.
/// </summary>
public class WearEquipmentResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(Get(1) as PPlayer);
	}
}
