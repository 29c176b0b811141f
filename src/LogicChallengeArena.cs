using Libra.Unity.UI;

/// <summary>
/// The challenge arena: its formation of six heroes over the battle-point limit.
/// </summary>
public class LogicChallengeArena : LIBUnityUIObj<UIChallengeArenaSetFormation>
{
	/// <summary>
	/// Set when the town is to reopen the challenge arena on its next entry.
	/// </summary>
	public static bool IsGotoChallengeArena;

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/ChallengeArena/UIChallengeArenaSetFormation", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.onSetFormation = list => Finish();
		UIScript.Refresh();
	}
}
