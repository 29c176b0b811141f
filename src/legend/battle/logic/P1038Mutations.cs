namespace legend.battle.logic
{
	public class P1038Mutations : Buff
	{
	}
}
