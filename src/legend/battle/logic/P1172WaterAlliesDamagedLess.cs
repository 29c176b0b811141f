namespace legend.battle.logic
{
	public class P1172WaterAlliesDamagedLess : Buff
	{
	}
}
