/// <summary>
/// What the server said about the battle being started.
/// </summary>
public class BattleOriginalInfo
{
	private static BattleOriginalInfo m_Instance;

	public int BattleType;

	public static BattleOriginalInfo GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BattleOriginalInfo();
		}
		return m_Instance;
	}
}
