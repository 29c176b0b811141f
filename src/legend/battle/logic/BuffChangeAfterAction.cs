/*
 * Holds one buff and whether it was added or removed after an action.
 */
namespace legend.battle.logic
{
	public class BuffChangeAfterAction
	{
		public Buff buff;
		public BuffChangeType changeType;
	}
}
