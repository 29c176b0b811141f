namespace legend.battle.logic
{
	public class P1084DisableHisPassiveSkillsWhenHitHim : Buff
	{
	}
}
