namespace legend.battle.logic
{
	public class P1101DamageLessWhenBeHitIfAllyInFrontOfMe : Buff
	{
	}
}
