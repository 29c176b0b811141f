/*
 * Overrides nothing and adds no fields; it acts exactly as Buff.
 */
namespace legend.battle.logic
{
	public class B16MagAttDownAbs : Buff
	{
	}
}
