/// <summary>
/// What the server said about the battle being started.
/// </summary>
public class BattleOriginalInfo
{
	private static BattleOriginalInfo m_Instance;

	public int BattleType;

	/// <summary>
	/// Nonzero when the battle was fought to raise equipment or characters: it returns to the city.
	/// </summary>
	public int equipmentAndCharacterAblityUp;

	/// <summary>
	/// The formation slot whose hero is being changed; -1 when none.
	/// </summary>
	public int ChangingCharacterID = -1;

	public static BattleOriginalInfo GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BattleOriginalInfo();
		}
		return m_Instance;
	}
}
