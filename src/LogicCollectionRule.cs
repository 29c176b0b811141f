/*
 * One screen with two modes. Rules mode wires only the close buttons and returns. Rewards mode
 * shows the points, tiers and own rank, sends claims and listens for two replies. Each reply turns
 * its tableId into a gift id through the matching reader, refreshes that reward type, and pops the
 * gift's name and icons.
 */
using System.Collections.Generic;
using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;

/// <summary>
/// The collection event's rules, or its reward tiers (personal and of the server's total) with their
/// claims.
/// </summary>
public class LogicCollectionRule : LIBUnityUIObj<UICollectionRule>
{
	private const int GET_COLLECTION_REWARD = 1136;
	private const int GET_COLLECTION_PERSONAL_REWARD = 1137;

	private readonly bool m_IsRule;
	private readonly int m_AllPoint;

	public LogicCollectionRule(bool isRule, int allPoint)
	{
		m_IsRule = isRule;
		m_AllPoint = allPoint;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Collection/UICollectionRule", string.Empty);
		UIScript.onEsc = Finish;
		UIScript.onConfirm = Finish;
		UIScript.SetType(m_IsRule);
		// In rules mode nothing below runs, so no claims are sent and no receivers are registered.
		if (m_IsRule)
		{
			return;
		}
		UIScript.SetSelfPointAndAllPoint(m_AllPoint);
		UIScript.InitRankReward();
		UIScript.SetSelfRank();
		// Claims only send the request; the result arrives through OnAllReward or
		// OnPersonalReward.
		UIScript.GetRewardRequest = (rewardType, id) =>
		{
			NetworkManager.GetHandler().SendRequest(new GetRewardRequest(rewardType, id));
		};
		NetworkManager.GetHandler().RegisterResponseReceiver(GET_COLLECTION_REWARD, OnAllReward);
		NetworkManager.GetHandler().RegisterResponseReceiver(GET_COLLECTION_PERSONAL_REWARD, OnPersonalReward);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(GET_COLLECTION_REWARD, OnAllReward);
		NetworkManager.GetHandler().CancelResponseReceiver(GET_COLLECTION_PERSONAL_REWARD, OnPersonalReward);
	}

	private void OnAllReward(LResponse response)
	{
		// Type 2 is the server-total tier; OnPersonalReward uses type 1.
		ShowReward(2, CollectionAllReader.GetInstance().GetTable(((GetCollectionAllRewardResponse)response).tableId).gift_id);
	}

	private void OnPersonalReward(LResponse response)
	{
		ShowReward(1, CollectionPersonalReader.GetInstance().GetTable(((GetCollectionPersonalRewardResponse)response).tableId).gift_id);
	}

	private void ShowReward(int rewardType, int giftId)
	{
		UIScript.RefreshItem(rewardType);
		g.txt.TXTFactory.TXTgift gift = GiftReader.GetInstance().GetTable(giftId);
		// gift.name is used as a localization key; a name that no table holds is shown as written.
		LegendRoot.GetInstance().PopConfirmIconDialog(LocalizationManager.GetInstance().GetString(gift.name), string.Empty,
			new GiftData(gift).BuildDataIconList());
	}

	protected override bool GetPop()
	{
		return true;
	}
}
