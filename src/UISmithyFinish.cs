using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The piece just forged: its icon, name and level.
/// </summary>
public class UISmithyFinish : MonoBehaviour
{
	[SerializeField]
	private ComIcon m_Icon;
	[SerializeField]
	private Text m_TxtName;
	[SerializeField]
	private Button m_BtnEsc;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public void Refresh(EquipmentData data)
	{
		m_Icon.SetupIcon(LegendItemIcon.Create(data, false));
		m_TxtName.text = data.name + " Lv." + data.lv;
	}
}
