using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The first character choice: one item per main character group (the prefab's order), the chosen
/// one unlocked, the player's name, and the enter button.
/// </summary>
public class UISelectMainCharacter : BaseUGUI
{
	[SerializeField]
	private Button m_BtnEnterGame;
	[SerializeField]
	private Text m_TxtName;

	public int mainCharacterIndex;

	public UnityAction onTapEnterGame
	{
		set { m_BtnEnterGame.onClick.AddListener(value); }
	}

	public void Refresh()
	{
		ComMainCharacterChooseItem[] items = GetComponentsInChildren<ComMainCharacterChooseItem>(true);
		for (int i = 0; i < items.Length; i++)
		{
			items[i].characterGroupId = i + 1;
			items[i].SetLock(i != mainCharacterIndex);
			RemoveAllBtnDelegateEvent(items[i].gameObject);
			AddBtnDelegateEvent(items[i].gameObject, OnChoose);
		}
	}

	public void RefreshName(string playerName)
	{
		m_TxtName.text = playerName;
	}

	private void OnChoose(GameObject item)
	{
		mainCharacterIndex = item.GetComponent<ComMainCharacterChooseItem>().characterGroupId - 1;
		Refresh();
	}
}
