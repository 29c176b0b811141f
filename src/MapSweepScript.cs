/*
 * A sweep dialog that shows the sweep ticket count and fills the drop slots from a level's table
 * row. On the sweep button it reports a sweep count to onSweep: 1, or the count given to
 * SetMultipleTimes when the multiple toggle is on. The owner wires onSweep and onCloseBtn and
 * calls SetDropList and SetMultipleTimes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static g.txt.TXTFactory;
using g.save;
using legend.battle.logic;
using com.tellaren.legend.net.protocol;

public class MapSweepScript : Libra.Unity.UI.BaseUGUI
{
	public delegate void OnSweep(int i);

	public Button sweepBtn;

	public Button exitBtn;

	public Libra.Unity.UI.ComIcon[] dropList;

	public Text multipleText;

	public Toggle multipleToggle;

	public OnSweep onSweep;

	public Text ticketsNum;

	private int multipleTimes;

	/// <summary>
	/// Each assignment adds another listener to the exit button, and earlier ones are not removed.
	/// </summary>
	public UnityAction onCloseBtn
	{
		set
		{
			exitBtn.onClick.AddListener(value);
		}
	}

	private void Awake()
	{
		AddBtnDelegateEvent(sweepBtn.gameObject, OnSweepBtn);
	}

	private void Start()
	{
		ticketsNum.text = GameData.GetInstance().GetSweepTicketsCount() + string.Empty;
		// The Mask Image is hidden and a BgMask prefab is inserted as its first child, stretched
		// to fill it through zero offsets, so it draws behind the Mask's other children.
		Transform transform = base.gameObject.transform.FindChild("Mask");
		transform.GetComponent<Image>().enabled = false;
		GameObject gameObject = Util3D.CreatePrefabGameObject("UI/System/BgMask");
		gameObject.name = "BG_MASK";
		gameObject.transform.parent = transform;
		gameObject.GetComponent<RectTransform>().offsetMin = Vector3.zero;
		gameObject.GetComponent<RectTransform>().offsetMax = Vector3.zero;
		gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
		gameObject.transform.SetAsFirstSibling();
	}

	public void SetDropList(int levelid, int difficulty)
	{
		TXTlevel table = LevelReader.GetInstance().GetTable(levelid, difficulty);
		List<int> list = new List<int>();
		list.Add(table.drop_icon1);
		list.Add(table.drop_icon2);
		list.Add(table.drop_icon3);
		list.Add(table.drop_icon4);
		for (int i = 0; i < dropList.Length; i++)
		{
			if (!(dropList[i] != null))
			{
				continue;
			}
			// Slots whose drop id is 0 are hidden. Ids below 3000 are shown as a level 1 character
			// icon and the rest as item icons.
			if (list[i] != 0)
			{
				if (list[i] < 3000)
				{
					PCharacter pCharacter = new PCharacter();
					pCharacter.characterId = list[i];
					pCharacter.lv = 1;
					LegendCharIcon icon = (LegendCharIcon)LegendCharIcon.Create(new CharacterData(pCharacter, CharacterOwnership.Self));
					icon.enableLongTouchForDetail = false;
					dropList[i].SetupIcon(icon);
				}
				else
				{
					dropList[i].SetupIcon(LegendItemIcon.Create(BaseTxtItemData.Create(list[i])));
					dropList[i].gameObject.SetActive(true);
				}
			}
			else
			{
				dropList[i].gameObject.SetActive(false);
			}
		}
	}

	public void SetMultipleTimes(int maxTimes)
	{
		multipleTimes = maxTimes;
		multipleText.text = LocalizationManager.GetInstance().GetString("${UI_BAT_10}", multipleTimes);
	}

	private void OnSweepBtn(GameObject obj)
	{
		if (onSweep == null)
		{
			return;
		}
		// After SetMultipleTimes(10), onSweep receives 10 when the toggle is on and 1 when it is
		// off.
		if (!multipleToggle.isOn)
		{
			onSweep(1);
		}
		else
		{
			onSweep(multipleTimes);
		}
	}
}
