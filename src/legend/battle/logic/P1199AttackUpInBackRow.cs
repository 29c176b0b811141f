namespace legend.battle.logic
{
	public class P1199AttackUpInBackRow : Buff
	{
	}
}
