using Libra.Unity.UI;

/// <summary>
/// The seven-day sign-in over the town: today's reward is claimed on opening.
/// </summary>
public class Logic7Days : LIBUnityUIObj<UI7Days>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/System/UI7Days", string.Empty);
		UIScript.onTapEsc = Finish;
		UIScript.Open();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		UIScript.Close();
	}

	protected override bool GetPop()
	{
		return true;
	}
}
