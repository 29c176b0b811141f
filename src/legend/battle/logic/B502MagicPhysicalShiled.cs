namespace legend.battle.logic
{
	public class B502MagicPhysicalShiled : Buff
	{
	}
}
