namespace legend.battle.logic
{
	public class P1162AttackUpWhenAbnormalsGone : Buff
	{
	}
}
