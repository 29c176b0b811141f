using Libra.Unity.UI;

/// <summary>
/// The mailbox and the gifts it holds.
/// </summary>
public class LogicMailBox : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/MailBox/UIMailBox", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
