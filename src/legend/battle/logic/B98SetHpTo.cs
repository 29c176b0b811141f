namespace legend.battle.logic
{
	public class B98SetHpTo : Buff
	{
	}
}
