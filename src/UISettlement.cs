using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The battle's settlement: won or lost, the exp and gold gained, the characters' exp, the items
/// gained; back to the town, or on to the next level.
/// </summary>
public class UISettlement : BaseUGUI
{
	[SerializeField]
	private Text m_Result;
	[SerializeField]
	private Text m_Gains;
	[SerializeField]
	private Text m_Characters;
	[SerializeField]
	private Text m_Items;
	[SerializeField]
	private GameObject backBtn;
	[SerializeField]
	private GameObject nextBtn;

	public UnityAction onBack;
	public UnityAction onNext;

	void Start()
	{
		AddBtnDelegateEvent(backBtn, go => onBack());
		AddBtnDelegateEvent(nextBtn, go => onNext());
	}

	public void Show(bool win, string gains, string characters, string items, bool canGoNext)
	{
		m_Result.text = LocalizationManager.GetInstance().GetString(win ? "${UI_BAT_WIN}" : "${UI_BAT_LOSE}");
		m_Gains.text = gains;
		m_Characters.text = characters;
		m_Items.text = items;
		nextBtn.SetActive(canGoNext);
	}
}
