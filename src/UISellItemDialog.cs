/*
 * Shows a single item for sale with its icon, name and computed price, and exposes the confirm and
 * cancel buttons as add-only listener setters.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra;
using Libra.Unity.UI;

public class UISellItemDialog : MonoBehaviour
{
	[SerializeField]
	private ComIcon m_ItemIcon;
	[SerializeField]
	private Text m_TxtPrice;
	[SerializeField]
	private Button m_BtnPositive;
	[SerializeField]
	private Button m_BtnEsc;

	public UnityAction onTapPositive
	{
		set { m_BtnPositive.onClick.AddListener(value); }
	}
	public UnityAction onTapNegative
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public void Refresh(BaseTxtItemData itemData)
	{
		m_ItemIcon.SetupIcon(LegendItemIcon.Create(itemData, false));
		m_ItemIcon.AddSubView("name", new LegendSubNameIcon(itemData.name));
        // Concatenating with string.Empty turns the integer price into text.
        m_TxtPrice.text = string.Empty + BaseTxtItemData.CalPrice(itemData);
	}
}
