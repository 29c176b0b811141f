/*
 * Says whether a buff change after an action adds or removes the buff.
 */
namespace legend.battle.logic
{
	public enum BuffChangeType
	{
		Add = 0,
		Remove = 1
	}
}
