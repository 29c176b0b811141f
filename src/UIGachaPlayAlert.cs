/*
 * Fills a gacha purchase confirmation with the draw description, the price and the gem balances
 * before and after. The price is split between free and paid gems, and the owner adds the confirm
 * and cancel actions as button listeners.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

using Libra.Unity.UI;

public class UIGachaPlayAlert : MonoBehaviour
{
	public UnityAction onTapConfirm
	{
		set { m_BtnConfirm.onClick.AddListener(value); }
	}
	
	public UnityAction onTapCancel
	{
		set { m_BtnCancel.onClick.AddListener(value); }
	}
	
	[SerializeField]
	private Button m_BtnConfirm;
	[SerializeField]
	private Button m_BtnCancel;

	[SerializeField]
	private RichText m_ViewTips;
	[SerializeField]
	private Text m_TotalGem;
	[SerializeField]
	private Text m_FreeGem;
	[SerializeField]
	private Text m_PayGem;
	[SerializeField]
	private Text m_TotalGemAfter;
	[SerializeField]
	private Text m_FreeGemAfter;
	[SerializeField]
	private Text m_PayGemAfter;

	public void Set(GachaPlayData data)
	{
		GameData gameData = GameData.GetInstance();
		string tempStr = string.Empty;
		// Play1 and Play10 share one text with counts 1 and 10, and the special play shows
		// data.Limit. Any other play type leaves the text empty.
		switch (data.playType)
		{
			case GachaPlayData.PlayType.Play1:
				tempStr = LocalizationManager.GetInstance().GetString("${UI_SUM_13}", 1);
				break;
			case GachaPlayData.PlayType.Play10:
				tempStr = LocalizationManager.GetInstance().GetString("${UI_SUM_13}", 10);
				break;
			case GachaPlayData.PlayType.PlaySpecial:
				tempStr = LocalizationManager.GetInstance().GetString("${UI_SUM_16}", data.Limit);
				break;
		}
		
		m_ViewTips.SetRichText(LocalizationManager.GetInstance().GetString("${UI_SUM_25}", data.price, tempStr));
		m_TotalGem.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gem);
		m_TotalGemAfter.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gem - data.price);
		int gemFree;
		int gemPay;
		// Free gems pay first, up to the price, and paid gems cover the rest; onlyGemPay puts the
		// whole price on paid gems. Example: 30 free gems with price 50 gives 30 free and 20 paid,
		// or 0 and 50 with onlyGemPay.
		if (data.onlyGemPay)
		{
			gemFree = 0;
			gemPay = data.price;
		}
		else
		{
			gemFree = gameData.gemfree < data.price ? gameData.gemfree : data.price;
			gemPay = data.price - gemFree;
		}
		m_FreeGem.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gemfree);
		m_PayGem.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gempay);
		m_FreeGemAfter.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gemfree - gemFree);
		m_PayGemAfter.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", gameData.gempay - gemPay);
	}
}
