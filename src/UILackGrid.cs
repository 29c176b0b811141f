using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The pop-up saying which bag is full, with the way to buy more slots and the way out.
/// </summary>
public class UILackGrid : UIEscOnly
{
	[SerializeField]
	private Text m_TxtMsg;
	[SerializeField]
	private Button m_BtnPurchase;

	public UnityAction onTapPurchase
	{
		set { m_BtnPurchase.onClick.AddListener(value); }
	}

	public string message
	{
		set { m_TxtMsg.text = value; }
	}
}
