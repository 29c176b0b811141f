/// <summary>
/// The level screens a battle is started from, as BattleOriginalInfo.BattleType holds them.
/// </summary>
public enum StartBattleType
{
	MainProgress = 1,
	DailyLevel = 2,
	MaterialLevel = 3,
	ActivityLevel = 4,
}
