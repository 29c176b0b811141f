namespace legend.battle.logic
{
	public class P1042StrongShieldProtectBehind : Buff
	{
	}
}
