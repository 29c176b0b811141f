// Stand-in for the UC (9game) SDK: the game's settings given at its start.
public class GameParamInfo
{
	public int GameId;

	public bool EnablePayHistory;

	public bool EnableUserChange;

	public UCOrientation Orientation;
}
