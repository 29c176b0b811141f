namespace legend.battle.logic
{
	public class P1099HitbackWhenAlliesInTheRowBeHit : Buff
	{
	}
}
