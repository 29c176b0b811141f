/*
 * Shows the activity screen; its daily-level button opens LogicDailyLevel, and escape closes this
 * screen.
 */
using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// The daily activities.
/// </summary>
public class LogicUIActivity : LIBUnityUIObj<UIActivity>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Activity/UIActivity", string.Empty);
		UIScript.onTapDailyLevel = () => LegendRoot.GetInstance().ActiveObj(new LogicDailyLevel());
		UIScript.onTapEsc = Finish;
	}
}
