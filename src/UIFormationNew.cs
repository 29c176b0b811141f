using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The formation screen: the six places (a tap takes the character off), the characters that may
/// be placed (a tap puts one on the first free place), and the switch between formations.
/// </summary>
public class UIFormationNew : BaseUGUI
{
	[SerializeField]
	private ComIconLayoutGroup m_Places;
	[SerializeField]
	private ComIconLayoutGroup m_Characters;
	[SerializeField]
	private GameObject leftBtn;
	[SerializeField]
	private GameObject rightBtn;
	[SerializeField]
	private Text m_FormationIndex;

	private UIFormationNewController m_Controller;

	public void SetController(UIFormationNewController controller)
	{
		m_Controller = controller;
		ComSelect.Build<ComSingleSelectOnlyTap>(m_Places.gameObject).onSelect = view => m_Controller.TakeOff(m_Places.sortedIconViewList.IndexOf(view));
		ComSelect.Build<ComSingleSelectOnlyTap>(m_Characters.gameObject).onSelect = view => m_Controller.PutOn((PCharacter)view.obj);
		m_Places.SetSelectHandler(m_Places.GetComponent<ComSingleSelectOnlyTap>());
		m_Characters.SetSelectHandler(m_Characters.GetComponent<ComSingleSelectOnlyTap>());
		AddBtnDelegateEvent(leftBtn, go => m_Controller.OnSwitchFormation(false));
		AddBtnDelegateEvent(rightBtn, go => m_Controller.OnSwitchFormation(true));
	}

	/// <summary>
	/// Shows the formation of the index.
	/// </summary>
	public void ModifyItem(int index)
	{
		m_FormationIndex.text = (index + 1).ToString();
		Refresh();
	}

	public void Refresh()
	{
		List<IconView> places = new List<IconView>();
		foreach (PCharacter c in m_Controller.GetPlaced())
		{
			places.Add(new FormationIcon(c));
		}
		m_Places.SetIconData(places);
		m_Places.Build();
		List<IconView> free = new List<IconView>();
		foreach (PCharacter c in m_Controller.GetUnplaced())
		{
			free.Add(new FormationIcon(c));
		}
		m_Characters.SetIconData(free);
		m_Characters.Build(true, false);
	}
}
