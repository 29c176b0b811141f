/*
 * Sends the forge table id with the PItem records given for forging.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class ForgeNewRequest : GRequest
{
	public ForgeNewRequest(int tableId, List<PItem> equipmentList) : base(RequestType.FORGE_NEW, tableId, equipmentList)
	{
	}
}
