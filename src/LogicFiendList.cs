/*
 * Screen listing raid bosses. It registers handlers for the list and info responses, then requests
 * the list. It requests it again on refresh and again whenever a boss detail screen it opened is
 * closed. Selecting a boss sends an info request, and the info response opens LogicFiendPlayerList
 * with the boss and its damage list. Both handlers are removed in OnDestroy.
 */
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;
using com.tellaren.legend.net.protocol;

/// <summary>
///     幻魔领域的逻辑类
/// </summary>
public class LogicFiendList : LIBUnityUIObj<UIFiendList>
{
	private FiendData m_FiendData = new FiendData();

    public LogicFiendList()
    {
        
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Fiend/UIFiendList", string.Empty);
        // Receivers are registered before the first list request is sent, so its response has a
        // handler to arrive at.
        NetworkManager.GetHandler().RegisterResponseReceiver(ProtocolID.GetRaidBossListResponse,
			GetRaidBossListListener);
		NetworkManager.GetHandler().RegisterResponseReceiver(ProtocolID.GetRaidBossInfoResponse,
			GetRaidBossInfoListener);
		NetworkManager.GetHandler().SendRequest(new GetRaidBossListRequest());
		
		UIScript.onEscBtn = OnEsc;
		UIScript.onRefreshBtn = () => {
			NetworkManager.GetHandler().SendRequest(new GetRaidBossListRequest());
		};
		UIScript.GetRaidBossInfo = (a) => {
			NetworkManager.GetHandler().SendRequest(new GetRaidBossInfoRequest(a));
		};
		UIScript.onRewardInfoBtn = () => { LegendRoot.GetInstance().ActiveObj(new LogicFiendRewardInfo()); };
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Cancels exactly the pair registered in OnCreate; leaving them would keep calling into a
		// finished screen.
		NetworkManager.GetHandler().CancelResponseReceiver(ProtocolID.GetRaidBossListResponse,
			GetRaidBossListListener);
		NetworkManager.GetHandler().CancelResponseReceiver(ProtocolID.GetRaidBossInfoResponse,
			GetRaidBossInfoListener);
	}

	private void GetRaidBossInfoListener(LResponse lResponse)
	{
		GetRaidBossInfoResponse resp = lResponse as GetRaidBossInfoResponse;
		LogicFiendPlayerList logicFiendPlayerList = new LogicFiendPlayerList(resp.raidBoss,resp.damageList);
		// Reloads the list when the detail screen closes, so HP and battle counts shown in the
		// rows reflect any fight or reward claim made there.
		logicFiendPlayerList.onObjDestroy = () => {
			NetworkManager.GetHandler().SendRequest(new GetRaidBossListRequest());
		};
		LegendRoot.GetInstance().ActiveObj(logicFiendPlayerList);
	}

	private void GetRaidBossListListener(LResponse lResponse)
	{
		GetRaidBossListResponse resp = lResponse as GetRaidBossListResponse;
		UIScript.SetData(resp.raidBossList);
	}

    private void OnEsc()
    {
        Finish();
    }
}
