namespace legend.battle.logic
{
	public class B45DrainMP : Buff
	{
	}
}
