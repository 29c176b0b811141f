namespace legend.battle.logic
{
	public class B66AccuracyDown : Buff
	{
	}
}
