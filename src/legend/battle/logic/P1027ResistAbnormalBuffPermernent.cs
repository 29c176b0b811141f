/*
 * An empty Buff subclass; all its behaviour comes from Buff.
 */
namespace legend.battle.logic
{
	public class P1027ResistAbnormalBuffPermernent : Buff
	{
	}
}
