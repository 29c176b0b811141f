namespace legend.battle.logic
{
	public class P1071RecoverHPMPWhenMakeAnKilling : Buff
	{
	}
}
