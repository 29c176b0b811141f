/*
 * Character list for the volunteer setting: single selection with a volunteer sort, at least 30
 * grid cells, refilled from GameData on Refresh.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UIVolunteerCharacterList :UIBaseCharacterList
{
	public void Refresh()
	{
		SetData(GameData.GetInstance().GetCharacterList());
		RefreshIcons();
	}

	private void Awake()
	{
		this.InitSingleSelect(new CharFilter(), new VolunteerSetCharSort());
		this.minGridCount = 30;
	}

}
