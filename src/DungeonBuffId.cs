/// <summary>
/// The dungeon buffs that raise a stat (10 poison and 11 power cut are the dungeon's harms).
/// </summary>
public enum DungeonBuffId
{
	PhysAtk = 1,
	PhysDef = 2,
	MagicAtk = 3,
	MagicDef = 4,
	Spd = 5,
	Crit = 6,
	Dodge = 7,
}
