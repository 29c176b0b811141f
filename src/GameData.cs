using com.tellaren.legend.net.protocol;
using LitJson;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// The ids of the tutorials the player has finished, sent with the player's data.
	/// </summary>
	public byte[] finishedTutorials = new byte[0];

	public int playerLv
	{
		get
		{
			return Player.lv;
		}
	}

	/// <summary>
	/// A player who has not yet picked the first character.
	/// </summary>
	public bool isFirstEnter
	{
		get
		{
			return Player.initCharacterId == 0;
		}
	}

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		finishedTutorials = new byte[0];
	}
}
