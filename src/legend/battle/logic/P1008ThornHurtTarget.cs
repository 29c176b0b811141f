namespace legend.battle.logic
{
	public class P1008ThornHurtTarget : Buff
	{
	}
}
