namespace legend.battle.logic
{
	public class P1074RecoverHPAfterOneBattleSection : Buff
	{
	}
}
