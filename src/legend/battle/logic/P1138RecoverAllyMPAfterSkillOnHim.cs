namespace legend.battle.logic
{
	public class P1138RecoverAllyMPAfterSkillOnHim : Buff
	{
	}
}
