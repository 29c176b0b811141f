using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The view of a screen that holds nothing but its way out, the esc button.
/// </summary>
public class UIEscOnly : BaseUGUI
{
	[SerializeField]
	private Button m_BtnEsc;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}
}
