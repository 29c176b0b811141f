namespace legend.battle.logic
{
	public class B68ClearNDebuff : Buff
	{
	}
}
