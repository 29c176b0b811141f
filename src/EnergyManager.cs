/// <summary>
/// The player's energy.
/// </summary>
public static class EnergyManager
{
	public static int GetEnergy()
	{
		return GameData.GetInstance().Player.playerFight.energy;
	}
}
