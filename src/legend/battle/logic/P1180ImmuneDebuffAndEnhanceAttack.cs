namespace legend.battle.logic
{
	public class P1180ImmuneDebuffAndEnhanceAttack : Buff
	{
	}
}
