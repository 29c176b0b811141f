/// <summary>
/// The level battles.
/// </summary>
public class BaseLevelBattle
{
	/// <summary>
	/// The battle types of the six-man battles, which start at once from the formation.
	/// </summary>
	public class BattleType
	{
		public const int SixManBattle = 61;
		public const int SixManBattle_Boss = 62;
	}
}
