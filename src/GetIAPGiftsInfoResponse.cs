using com.tellaren.legend.net.protocol;

/// <summary>
/// The special offer (value 1) and when it ends (value 2, seconds since 1970).
/// </summary>
public class GetIAPGiftsInfoResponse : GResponse
{
	protected override void OnReceive()
	{
		GameData.GetInstance().SetSpecialShop(Get(1) as PLimitPackage, GetLong(2));
	}
}
