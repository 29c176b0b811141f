/*
 * Use-item request that sends the item's id and the choice made.
 */
using com.tellaren.legend.net.protocol;

public class UseItemRequest : GRequest
{
	public UseItemRequest(NormalItemData itemData, int choice) : base(RequestCode.UseItem, itemData.id, choice)
	{
	}
}
