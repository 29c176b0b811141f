/// <summary>
/// A player's level-up: the level and energy before and after.
/// </summary>
public class LevelUpInfo
{
	public int prevLv;
	public int prevEnergy;
	public int nextLv;
	public int nextEnergy;
}
