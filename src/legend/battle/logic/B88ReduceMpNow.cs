/*
 * Relies wholly on Buff's base methods and its buff type row.
 */
namespace legend.battle.logic
{
	public class B88ReduceMpNow : Buff
	{
	}
}
