/*
 * Shows a tip whose text fades to transparent over k_ShowTime seconds; each update checks the
 * elapsed time and closes the pop once it reaches that span.
 */
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short tip over the screen that fades out by itself and closes.
/// </summary>
public class LogicUiPopAutoAlphaText : LIBUnityUIObj<BaseUGUI>
{
	private const float k_ShowTime = 2f;

	private readonly string m_Tips;
	private float m_StartTime;

	public LogicUiPopAutoAlphaText(string tips)
	{
		m_Tips = tips;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Tips/UIPopAutoAlphaText", string.Empty);
		Text text = UIScript.transform.Find("Text").GetComponent<Text>();
		text.text = m_Tips;
		// The true argument lets the fade run on unscaled time.
		text.CrossFadeAlpha(0f, k_ShowTime, true);
		m_StartTime = Time.time;
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		// Elapsed time is Time.time since OnCreate.
		if (Time.time - m_StartTime >= k_ShowTime)
		{
			Finish();
		}
	}

	protected override bool GetPop()
	{
		return true;
	}
}
