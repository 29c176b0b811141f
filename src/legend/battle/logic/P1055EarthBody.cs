namespace legend.battle.logic
{
	public class P1055EarthBody : Buff
	{
	}
}
