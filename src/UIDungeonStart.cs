using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The start of a dungeon: its set-off and the way out.
/// </summary>
public class UIDungeonStart : UIEscOnly
{
	[SerializeField]
	private Button m_BtnSetOff;

	public UnityAction onTapSetOff
	{
		set { m_BtnSetOff.onClick.AddListener(value); }
	}
}
