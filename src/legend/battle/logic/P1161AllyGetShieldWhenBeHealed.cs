namespace legend.battle.logic
{
	public class P1161AllyGetShieldWhenBeHealed : Buff
	{
	}
}
