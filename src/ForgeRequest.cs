using com.tellaren.legend.net.protocol;

public class ForgeRequest : GRequest
{
	/// <summary>
	/// The material is the piece given up for the forging, or none (id 0).
	/// </summary>
	public ForgeRequest(BaseTxtItemData target, EquipmentData material) : base(RequestType.FORGE, target.itemid, material == null ? 0 : material.id)
	{
	}
}
