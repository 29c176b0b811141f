using Libra.Unity.UI;

/// <summary>
/// The challenge arena.
/// </summary>
public class LogicChallengeArena : LIBUnityUIObj<BaseUGUI>
{
	/// <summary>
	/// Set when the town is to reopen the challenge arena on its next entry.
	/// </summary>
	public static bool IsGotoChallengeArena;

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/ChallengeArena/UIChallengeArena", string.Empty);
	}
}
