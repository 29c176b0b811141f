using com.tellaren.legend.net.protocol;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}
}
