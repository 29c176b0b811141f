/// <summary>
/// The local battle test: when localTest is on, the battle's own characters come from testChars,
/// one per position, as the battle test screen sets them.
/// </summary>
public class LocalTestApp
{
	private static LocalTestApp m_Instance;

	public bool localTest;
	public bool isLoadLevelTxt;
	public LocalTestChar[] testChars = new LocalTestChar[12];
	public int[] tempLv = new int[12];

	public static LocalTestApp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new LocalTestApp();
		}
		return m_Instance;
	}

	private LocalTestApp()
	{
		for (int i = 0; i < testChars.Length; i++)
		{
			testChars[i] = new LocalTestChar();
		}
	}
}
