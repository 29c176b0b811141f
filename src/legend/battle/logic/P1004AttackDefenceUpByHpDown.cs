namespace legend.battle.logic
{
	public class P1004AttackDefenceUpByHpDown : Buff
	{
	}
}
