using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes its graphic blink by fading its alpha in and out, until stopped at a given alpha.
/// </summary>
public class UguiAutoBlink : MonoBehaviour
{
	private bool m_IsStop;
	private float m_StartTime;

	public bool isStop
	{
		get { return m_IsStop; }
	}

	public void StopFade(float alpha)
	{
		m_IsStop = true;
		SetAlpha(alpha);
	}

	public void StartFader()
	{
		m_IsStop = false;
		m_StartTime = Time.time;
	}

	private void Update()
	{
		if (!m_IsStop)
		{
			SetAlpha(Mathf.PingPong(Time.time - m_StartTime, 1f));
		}
	}

	private void SetAlpha(float alpha)
	{
		Graphic graphic = GetComponent<Graphic>();
		Color color = graphic.color;
		color.a = alpha;
		graphic.color = color;
	}
}
