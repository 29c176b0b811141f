namespace legend.battle.logic
{
	public class B77BeHealedForbiden : Buff
	{
	}
}
