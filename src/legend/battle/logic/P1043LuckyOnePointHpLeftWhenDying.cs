/*
 * An empty Buff subclass that overrides nothing, so it acts as Buff.
 */
namespace legend.battle.logic
{
	public class P1043LuckyOnePointHpLeftWhenDying : Buff
	{
	}
}
