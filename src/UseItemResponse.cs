using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// The gifts the item gave (template id and count) and the player's changed fields, applied to
/// GameData on arrival.
/// </summary>
public class UseItemResponse : GResponse
{
	public List<PIdNum> Gifts
	{
		get
		{
			return GetList<PIdNum>(1);
		}
	}

	protected override void OnReceive()
	{
		GameData.GetInstance().PlayerReplace2(Get(2) as PPlayer);
	}
}
