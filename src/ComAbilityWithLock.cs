using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One sub ability slot of raid gear: its ability and value, or the lock while the slot is closed.
/// </summary>
public class ComAbilityWithLock : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtAbility;
	[SerializeField]
	private GameObject m_GoLock;

	public void Lock(int slot)
	{
		m_GoLock.SetActive(true);
		m_TxtAbility.text = LocalizationManager.GetInstance().GetString("${UI_EQU_SLOT_LOCKED}", slot + 1);
	}

	public void Set(EquipmentData.SubAbilityData data)
	{
		m_GoLock.SetActive(false);
		m_TxtAbility.text = LocalizationManager.GetInstance().GetString("${UI_ABILITY_" + data.ability + "}") + " +" + data.value;
	}
}
