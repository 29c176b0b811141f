using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gift pack of the gift-pack list: its name, and a mark while it is the one chosen.
/// </summary>
public class GPItem : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtName;
	[SerializeField]
	private GameObject m_ObjSelected;

	public IAPGiftPackData data;

	public void SetData(IAPGiftPackData gp)
	{
		data = gp;
		m_TxtName.text = LocalizationManager.GetInstance().GetString(gp.iapTable.iapname);
	}

	public void Enable(bool selected)
	{
		m_ObjSelected.SetActive(selected);
	}
}
