using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The spinner over the screen while requests are pending; with enableTimeout it calls onTimeout
/// once when it has been up for TIMEOUT seconds of real time.
/// </summary>
public class UILegendLoading : LIBUnityUIObj<BaseUGUI>
{
	public const float TIMEOUT = 15f;

	public UnityAction onTimeout;

	public bool enableTimeout = true;

	private float m_StartTime;
	private bool m_TimedOut;

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("BeforeRes/UILoading", string.Empty);
		m_StartTime = Time.realtimeSinceStartup;
		m_TimedOut = false;
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		if (enableTimeout && !m_TimedOut && Time.realtimeSinceStartup - m_StartTime > TIMEOUT)
		{
			m_TimedOut = true;
			if (onTimeout != null)
			{
				onTimeout();
			}
		}
	}

	protected override bool GetPop()
	{
		return true;
	}
}
