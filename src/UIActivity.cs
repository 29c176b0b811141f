using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The daily activities: the daily levels and the way out.
/// </summary>
public class UIActivity : BaseUGUI
{
	public UnityAction onTapDailyLevel;
	public UnityAction onTapEsc;

	[SerializeField]
	private GameObject m_BtnDailyLevel;
	[SerializeField]
	private GameObject m_BtnEsc;

	private void Start()
	{
		AddBtnDelegateEvent(m_BtnDailyLevel, go => onTapDailyLevel());
		AddBtnDelegateEvent(m_BtnEsc, go => onTapEsc());
	}
}
