namespace legend.battle.logic
{
	public class P1110DamageMoreOnAbnormals : Buff
	{
	}
}
