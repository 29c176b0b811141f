/*
 * No own code; Buff's base reads its effect from the table.
 */
namespace legend.battle.logic
{
	public class B83LessMpRecover : Buff
	{
	}
}
