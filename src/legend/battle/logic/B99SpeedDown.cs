/*
 * Without overrides, Buff's DoAttribute applies its row's attribute change, if any.
 */
namespace legend.battle.logic
{
	public class B99SpeedDown : Buff
	{
	}
}
