/*
 * SceneManager3D.SendOrderGather sends the battle id and packed orders with this, under code 1017.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class SendOrdersRequest : GRequest
{
	public SendOrdersRequest(string battleId, List<int> ordersPack) : base(1017, battleId, ordersPack)
	{
	}
}
