namespace legend.battle.logic
{
	public class P1028AccuracyUp : Buff
	{
	}
}
