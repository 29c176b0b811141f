namespace legend.battle.logic
{
	public class P1045JointAttack : Buff
	{
	}
}
