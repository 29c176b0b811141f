using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gem pack of the IAP list: name, gems and price.
/// </summary>
public class ComIAPItem : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtName;
	[SerializeField]
	private Text m_TxtGem;
	[SerializeField]
	private Text m_TxtPrice;

	public IapGoodsData iapGoodsData;

	public void SetData(IapGoodsData goodsData)
	{
		iapGoodsData = goodsData;
		m_TxtName.text = goodsData.name;
		m_TxtGem.text = (goodsData.gem + goodsData.gemPay).ToString();
		m_TxtPrice.text = goodsData.priceTxt;
	}
}
