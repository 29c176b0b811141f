namespace legend.battle.logic
{
	public class P1186AttributeUpByTeamTalent : Buff
	{
	}
}
