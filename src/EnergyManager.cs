using com.tellaren.legend.net.protocol;
using g.formula;

/// <summary>
/// The player's energy: the server keeps it and sends it with the player; its cap grows with the
/// player's level (formula energy, a = level).
/// </summary>
public static class EnergyManager
{
	public static int GetEnergy()
	{
		PPlayerFight fight = GameData.GetInstance().Player.playerFight;
		return fight == null ? 0 : fight.energy;
	}

	public static int GetMaxEnergy()
	{
		return GFormula.runIntFormula(ConstantData.Frm_Energy, GameData.GetInstance().playerLv);
	}
}
