namespace legend.battle.logic
{
	/// <summary>
	/// When a skill's buff lands on its target, checked by Buff.MeetsBuffCreateCondition.
	/// </summary>
	public enum BuffCondition
	{
		Always = 0,
		Hit = 1,
		CriticalHit = 2,
		Rate = 3,
		TargetKilled = 4
	}
}
