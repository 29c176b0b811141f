/// <summary>
/// The kinds of battle, as BattleOriginalInfo.BattleType holds them (ConstantData.BT_* for the
/// level battles).
/// </summary>
public enum LBattleType
{
	EVIL_BOSS_RAID_BATTLE = 73,
}
