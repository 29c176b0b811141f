/*
 * Shows the level-up notice from the LevelUpInfo given at construction, and closes on back.
 */
using Libra.Unity.UI;

/// <summary>
/// The player's level-up notice.
/// </summary>
public class LogicLevelUp : LIBUnityUIObj<UISettlement>
{
	private LevelUpInfo m_Info;

	public LogicLevelUp(LevelUpInfo info)
	{
		m_Info = info;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Settlement/UILevelUp", string.Empty);
		UIScript.onBack = Finish;
		// With prevLv 4 and nextLv 5 the first text reads "Lv 4 -> 5"; energy reads the same way.
		UIScript.Show(true, "Lv " + m_Info.prevLv + " -> " + m_Info.nextLv, "Energy " + m_Info.prevEnergy + " -> " + m_Info.nextEnergy, string.Empty, false);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
