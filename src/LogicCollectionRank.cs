/*
 * Shows the server's top ranking when its reply arrives. The player's own rank and count come from
 * the caller. The receiver is registered after the prefab and before the request, so the reply
 * finds the screen ready, and it is cancelled in OnDestroy.
 */
using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// The collection ranking: the top of the server, with the player's own place and items.
/// </summary>
public class LogicCollectionRank : LIBUnityUIObj<UICollectionRank>
{
	private const int GET_COLLECTION_TOP_RANK = 1139;

	private readonly int m_Rank;
	private readonly int m_Num;

	public LogicCollectionRank(int rank, int num)
	{
		m_Rank = rank;
		m_Num = num;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Collection/UICollectionRank", string.Empty);
		UIScript.onEsc = Finish;
		NetworkManager.GetHandler().RegisterResponseReceiver(GET_COLLECTION_TOP_RANK, OnTopRank);
		NetworkManager.GetHandler().SendRequest(new GetCollectionTopRankRequest());
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(GET_COLLECTION_TOP_RANK, OnTopRank);
	}

	private void OnTopRank(LResponse response)
	{
		UIScript.InitRankList(((GetCollectionTopRankResponse)response).rankList, m_Rank, m_Num);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
