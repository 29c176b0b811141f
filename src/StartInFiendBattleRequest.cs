/*
 * Sends only the formation's id and positions under request code 1097.
 */
using com.tellaren.legend.net.protocol;

public class StartInFiendBattleRequest : GRequest
{
	public StartInFiendBattleRequest(FormationList formation) : base(1097, formation.id, formation.positions)
	{
	}
}
