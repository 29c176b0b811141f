/*
 * Loads the start-task prefab over the screen stack and lets its escape tap finish this screen.
 */
using Libra.Unity.UI;

/// <summary>
/// The beginner's tasks.
/// </summary>
public class LogicStartTask : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/StartTask/UIStartTask", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
