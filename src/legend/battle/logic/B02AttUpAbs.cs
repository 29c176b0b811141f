/*
 * Declares no members, so every behavior here comes from Buff.
 */
namespace legend.battle.logic
{
	public class B02AttUpAbs : Buff
	{
	}
}
