using com.tellaren.legend.net.protocol;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the collection ranking: place, name, level and score, or the player's own place and
/// items; the score panel and the reward panel take turns.
/// </summary>
public class ComCollectionRankIcon : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtRank;
	[SerializeField]
	private Text m_TxtName;
	[SerializeField]
	private Text m_TxtLv;
	[SerializeField]
	private Text m_TxtScore;
	[SerializeField]
	private GameObject m_ObjScore;
	[SerializeField]
	private GameObject m_ObjReward;

	public void SetData(PRank rank)
	{
		m_TxtRank.text = rank.rank.ToString();
		m_TxtName.text = rank.name;
		m_TxtLv.text = rank.lv.ToString();
		m_TxtScore.text = rank.score.ToString();
		OpenScorePanel();
	}

	/// <summary>
	/// An unranked player (-1) shows no place.
	/// </summary>
	public void SetSelf(int rank, int itemNum)
	{
		m_TxtRank.text = rank < 0 ? "-" : rank.ToString();
		m_TxtName.text = GameData.GetInstance().playerName;
		m_TxtLv.text = GameData.GetInstance().playerLv.ToString();
		m_TxtScore.text = itemNum.ToString();
	}

	public void OpenRewardPanel()
	{
		m_ObjScore.SetActive(false);
		m_ObjReward.SetActive(true);
	}

	public void OpenScorePanel()
	{
		m_ObjScore.SetActive(true);
		m_ObjReward.SetActive(false);
	}
}
