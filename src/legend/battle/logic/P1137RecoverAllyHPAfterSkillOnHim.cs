namespace legend.battle.logic
{
	public class P1137RecoverAllyHPAfterSkillOnHim : Buff
	{
	}
}
