using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// One reward tier of the collection event: the items it needs, the progress towards it, its reward,
/// and a claim button while it is reached and not yet taken. rewardType 1 is a personal tier, 2 a tier
/// of the server's total.
/// </summary>
public class ComCollectionReward : MonoBehaviour
{
	public delegate void OnReceive(int rewardType, int id);
	public OnReceive OnReceiveBtn;

	[SerializeField]
	private Text m_TxtNeedNum;
	[SerializeField]
	private Text m_TxtProgress;
	[SerializeField]
	private ComIconLayoutGroup m_RewardLayout;
	[SerializeField]
	private Button m_BtnReceive;
	[SerializeField]
	private GameObject m_ObjReceived;

	private int m_SelfPoint;
	private int m_AllPoint;
	private int m_RewardType;
	private int m_Id;

	void Awake()
	{
		m_BtnReceive.onClick.AddListener(() =>
		{
			if (OnReceiveBtn != null)
			{
				OnReceiveBtn(m_RewardType, m_Id);
			}
		});
	}

	public void SetData(TXTcollectionall table, int selfPoint, int allPoint)
	{
		m_SelfPoint = selfPoint;
		m_AllPoint = allPoint;
		RefreshData(table, null, 2);
	}

	public void SetData(TXTcollectionpersonal table, int selfPoint, int allPoint)
	{
		m_SelfPoint = selfPoint;
		m_AllPoint = allPoint;
		RefreshData(null, table, 1);
	}

	public void RefreshData(TXTcollectionall all, TXTcollectionpersonal personal, int rewardType)
	{
		m_RewardType = rewardType;
		bool isPersonal = rewardType == 1;
		m_Id = isPersonal ? personal.id : all.id;
		int need = isPersonal ? personal.need_item_num : all.need_item_num;
		int point = isPersonal ? m_SelfPoint : m_AllPoint;
		bool received = (isPersonal ? GameData.GetInstance().collectionPersonalRewarded : GameData.GetInstance().collectionAllRewarded).Contains(m_Id);
		ShowTier(need, isPersonal ? personal.gift_id : all.gift_id);
		m_TxtProgress.text = point + "/" + need;
		m_ObjReceived.SetActive(received);
		m_BtnReceive.gameObject.SetActive(!received);
		m_BtnReceive.interactable = point >= need;
	}

	/// <summary>
	/// The player's own tier, without progress or claim.
	/// </summary>
	public void SetSelf(TXTcollectionpersonal table)
	{
		ShowTier(table.need_item_num, table.gift_id);
		m_TxtProgress.text = GameData.GetInstance().collectionCoinTotal.ToString();
		m_ObjReceived.SetActive(false);
		m_BtnReceive.gameObject.SetActive(false);
	}

	private void ShowTier(int need, int giftId)
	{
		m_TxtNeedNum.text = need.ToString();
		m_RewardLayout.SetIconData(new GiftData(GiftReader.GetInstance().GetTable(giftId)).BuildDataIconList());
		m_RewardLayout.Build(true, false);
	}
}
