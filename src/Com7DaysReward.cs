using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// One day's slot of the seven-day sign-in: the day, its reward icons and the stamp of a taken day.
/// </summary>
public class Com7DaysReward : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtDay;
	[SerializeField]
	private ComIconLayoutGroup m_RewardLayout;
	[SerializeField]
	private GameObject m_ObjStamp;

	private const float k_StampTime = 0.5f;

	private SignInData m_Data;

	public void Set(SignInData data)
	{
		m_Data = data;
		m_TxtDay.text = LocalizationManager.GetInstance().GetString(data.gift.name);
		m_RewardLayout.SetIconData(data.giftData.BuildDataIconList());
		m_RewardLayout.Build();
		m_ObjStamp.SetActive(data.isChecked);
	}

	/// <summary>
	/// Stamps the slot, then hands its data on.
	/// </summary>
	public void PlayChecking(UnityAction<SignInData> onFinish)
	{
		m_ObjStamp.SetActive(true);
		m_ObjStamp.transform.localScale = Vector3.one * 2f;
		m_ObjStamp.transform.DOScale(1f, k_StampTime).OnComplete(() => onFinish(m_Data));
	}
}
