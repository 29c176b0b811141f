/*
 * Opens the collection event only after the server answers. It registers two receivers and asks
 * for the totals. The first totals reply builds the screen, then asks for the player's own rank.
 * That reply stores the rank and count and fills the screen. The receivers are cancelled in
 * OnDestroy.
 */
using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// The collection event, opened once the server has sent its state: items held and collected, the
/// server's total and the player's place; and the ways to its rules, reward tiers and ranking.
/// </summary>
public class LogicCollectionActivity : LIBUnityUIObj<UICollectionActivity>
{
	private const int GET_COLLECTION_ALL = 1135;
	private const int GET_COLLECTION_SELF_RANK = 1138;

	private int m_AllPoint;
	/// <summary>
	/// Stays -1 until the self-rank reply, so a ranking opened before then gets -1.
	/// </summary>
	private int m_Rank = -1;
	private int m_Num;

	protected override void OnCreate()
	{
		base.OnCreate();
		NetworkManager.GetHandler().RegisterResponseReceiver(GET_COLLECTION_ALL, OnGetAll);
		NetworkManager.GetHandler().RegisterResponseReceiver(GET_COLLECTION_SELF_RANK, OnGetSelfRank);
		NetworkManager.GetHandler().SendRequest(new GetCollectionAllRequest());
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(GET_COLLECTION_ALL, OnGetAll);
		NetworkManager.GetHandler().CancelResponseReceiver(GET_COLLECTION_SELF_RANK, OnGetSelfRank);
	}

	private void OnGetAll(LResponse response)
	{
		m_AllPoint = ((GetCollectionAllResponse)response).allPoint;
		// The prefab is set up only on the first totals reply; a later one just updates m_AllPoint
		// and asks for the rank again.
		if (UIScript == null)
		{
			SetPrefab("UI/Collection/UICollectionActivity", string.Empty);
			UIScript.onTapEsc = Finish;
			// These lambdas read the fields when tapped, so they pass the latest total and rank.
			UIScript.onTapColletionRule = () => LegendRoot.GetInstance().ActiveObj(new LogicCollectionRule(true, m_AllPoint));
			UIScript.onTapColletionReward = () => LegendRoot.GetInstance().ActiveObj(new LogicCollectionRule(false, m_AllPoint));
			UIScript.onTapColletionRank = () => LegendRoot.GetInstance().ActiveObj(new LogicCollectionRank(m_Rank, m_Num));
		}
		NetworkManager.GetHandler().SendRequest(new GetCollectionSelfRankRequest());
	}

	private void OnGetSelfRank(LResponse response)
	{
		GetCollectionSelfRankResponse rep = (GetCollectionSelfRankResponse)response;
		m_Rank = rep.rank;
		m_Num = rep.num;
		// UIScript exists by now, since the rank request is only sent from OnGetAll after the
		// prefab is set up.
		UIScript.InitAllHavePoint(m_AllPoint, m_Rank);
	}
}
