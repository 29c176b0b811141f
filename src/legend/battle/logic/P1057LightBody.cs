namespace legend.battle.logic
{
	public class P1057LightBody : Buff
	{
	}
}
