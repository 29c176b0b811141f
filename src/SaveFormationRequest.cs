/*
 * Sends a formation's id and its positions under request code 1011.
 */
using com.tellaren.legend.net.protocol;

public class SaveFormationRequest : GRequest
{
	public SaveFormationRequest(FormationList formation) : base(1011, formation.id, formation.positions)
	{
	}
}
