using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// After a battle with a companion: ask its player to be a friend (1004), or not.
/// </summary>
public class LogicSendFriendRequestAfterBattle : LIBUnityUIObj<UISettlement>
{
	private FriendData m_Friend;

	public LogicSendFriendRequestAfterBattle(FriendData friend)
	{
		m_Friend = friend;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Settlement/UISendFriendRequest", string.Empty);
		UIScript.onBack = Finish;
		UIScript.onNext = () =>
		{
			NetworkManager.GetHandler().SendRequest(new SendFriendRequest(m_Friend.pFriend.playerId));
			Finish();
		};
		UIScript.Show(true, m_Friend.pFriend.playerName + " Lv" + m_Friend.pFriend.playerLv, string.Empty, string.Empty, true);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
