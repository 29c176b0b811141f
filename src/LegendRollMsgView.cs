using DG.Tweening;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ticker: each message scrolls from right to left across the bar at the top of the screen,
/// then the next one comes; the bar hides when none is left.
/// </summary>
public class LegendRollMsgView : LIBView
{
	private const float k_Speed = 100f;

	private GameObject m_Bar;
	private Text m_Text;

	protected override void OnShow(string[] msg)
	{
		if (m_Bar == null)
		{
			m_Bar = UIRootScript.InstallUIPrefab("BeforeRes/UIRollMsg");
			m_Text = m_Bar.transform.Find("Text").GetComponent<Text>();
		}
		m_Bar.SetActive(true);
		m_Text.text = string.Join(" ", msg);
		float width = m_Bar.GetComponent<RectTransform>().sizeDelta.x;
		float distance = width + m_Text.text.Length * m_Text.fontSize;
		m_Text.rectTransform.anchoredPosition = new Vector2(width, 0);
		m_Text.rectTransform.DOAnchorPos(new Vector2(width - distance, 0), distance / k_Speed).SetEase(Ease.Linear).OnComplete(Finished);
	}

	private void Finished()
	{
		m_Bar.SetActive(false);
		OnShowFinish();
	}

	protected override void OnClear()
	{
		if (m_Bar != null)
		{
			DOTween.Kill(m_Text.rectTransform);
			m_Bar.SetActive(false);
		}
	}
}
