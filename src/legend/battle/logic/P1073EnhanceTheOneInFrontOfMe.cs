namespace legend.battle.logic
{
	public class P1073EnhanceTheOneInFrontOfMe : Buff
	{
	}
}
