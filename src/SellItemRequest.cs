/*
 * Sends the items to sell, as ItemRequestUtil.ToIdNumList converts them, under
 * RequestCode.SellItem.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class SellItemRequest : GRequest
{
	public SellItemRequest(List<BaseTxtItemData> list) : base(RequestCode.SellItem, ItemRequestUtil.ToIdNumList(list))
	{
	}
}
