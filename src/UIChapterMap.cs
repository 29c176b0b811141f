/*
 * The chapter map screen for one stage: it lays out four chapter buttons on a stage background,
 * then pops unlock dialogs for newly opened chapters and hard levels. Refresh turns off the main
 * camera and the map ESC button and starts SetChapterButtons and SetChapterAndHardPop together.
 * Close reverses this with the mainCamera that Refresh set and destroys the buttons. Clicking a
 * chapter button calls ShowLevelList, which opens that chapter's levels through uiMap. A button
 * whose sprite is its disabled sprite is left alone by the sprite updates.
 */
using System.Collections;
using Libra.Unity.UI;
using g.save;
using g.txt;
using com.tellaren.legend.net.protocol;
using static g.txt.TXTFactory;
using legend.battle.logic;
using UnityEngine;

public class UIChapterMap : MonoBehaviour
{
	public delegate void OnLevelClick(int number);

	public UIMap uiMap;

	public int stage;

	protected Camera mainCamera;

	public GameObject panel;

	public OnLevelClick onLevelClick;

	public UnityEngine.UI.Button m_BtnEsc;

	private UnityEngine.UI.Button[] buttons;

	[SerializeField]
	private GameObject lvPos;

	private UnityEngine.UI.Text[] levelPoses;

	private GameObject bgObj;

	/// <summary>
	/// The number of chapters per stage; chapter table ids for a stage run from stage*4+1 to
	/// stage*4+4.
	/// </summary>
	private int chapterNumInStage = 4;

	private UIUnlockLevelDialog m_UIDialog;

	[SerializeField]
	private HUDPlayerAvatar hudPlayerAvatar;

	[SerializeField]
	private GameObject hudObj;

	[SerializeField]
	private HUDPlayerAvatar backPlayerAvatar;

	[SerializeField]
	private HUDPlayerAvatar resources;

	[SerializeField]
	private GameObject bgMaskImg;

    /// <summary>
    /// Each assignment adds another listener, and earlier ones stay.
    /// </summary>
    public UnityEngine.Events.UnityAction onTapEsc
	{
		set
		{
			m_BtnEsc.onClick.AddListener(value);
		}
	}

	private void Start()
	{
		// The mask and the HUD stay hidden until SetChapterButtons has built the stage.
		bgMaskImg.SetActive(false);
		hudObj.SetActive(false);
		hudPlayerAvatar.onTapSystem = delegate
		{
			uiMap.mController.ClickEsc();
		};
	}

	public void Close()
	{
		bgMaskImg.SetActive(false);
		hudObj.SetActive(false);
		base.gameObject.SetActive(false);
		uiMap.btnESC.SetActive(true);
		mainCamera.enabled = true;
		uiMap.mController.SetMouseCameraScriptActive(true);
		for (int i = 0; i < chapterNumInStage; i++)
		{
			if (buttons != null && buttons[i] != null)
			{
				Object.Destroy(buttons[i].gameObject);
			}
		}
	}

	public void Refresh()
	{
		if (mainCamera == null)
		{
			mainCamera = Camera.main;
		}
		mainCamera.enabled = false;
		uiMap.btnESC.SetActive(false);
		StartCoroutine(SetChapterButtons());
		StartCoroutine(SetChapterAndHardPop());
		hudPlayerAvatar.Refresh();
	}

	public IEnumerator SetChapterAndHardPop()
	{
		int maxClearLvID = uiMap.mController.GetMaxClearLevelID();
		// With four levels per chapter, maxClearLvID 8 gives 7/4+1 = 2, then 3 because the
		// chapter's last level is cleared. A value of 0 gives 1, since -1/4 truncates to 0.
		int chapterID = (maxClearLvID - 1) / 4 + 1;
		if (maxClearLvID % 4 == 0 && maxClearLvID > 0)
		{
			chapterID++;
		}
		// The saved value must parse as an integer, because int.Parse throws otherwise.
		int hardPreID = int.Parse(SaveDataByKeyValue.GetStringWithPid("HardLevel_PreIDMaxPopedNewUnLock"));
		// Checks the previous and the current chapter, skipping ids below 1. It pops the hard
		// unlock dialog when the pass flag at index 3 is set for the chapter's level_5
		// prerequisite and that prerequisite is newer than the last one popped.
		for (int i = 0; i < 2; i++)
		{
			if (chapterID - 1 + i < 1)
			{
				continue;
			}
			TXTchapter chapterTable = ChapterReader.GetInstance().GetTable(chapterID - 1 + i);
			if (chapterTable != null)
			{
				int preID = LevelReader.GetInstance().GetTable(chapterTable.level_5).pre_id;
				if (GameData.GetInstance().isLevelPass(preID)[3] && preID > hardPreID)
				{
					m_UIDialog = UIRootPlayerScript.PlayOpenUI("UI/Map/UnlockNewLevelDialog").GetComponent<UIUnlockLevelDialog>();
					m_UIDialog.SetData(chapterTable.level_5, UIUnlockLevelDialogType.UnlockHard);
					SaveDataByKeyValue.SetStringWithPid("HardLevel_PreIDMaxPopedNewUnLock", preID.ToString());
				}
				// A destroyed dialog compares equal to null under Unity's overloaded operator, so
				// these loops wait until the dialog is closed.
				while (m_UIDialog != null)
				{
					yield return new WaitForSeconds(0.3f);
				}
			}
		}
		while (m_UIDialog != null)
		{
			yield return new WaitForSeconds(0.3f);
		}
		int chapterPopID = int.Parse(SaveDataByKeyValue.GetStringWithPid("ChapterID_MaxPopedNewUnLock"));
		if (chapterID <= chapterPopID)
		{
			yield break;
		}
		if (!TutorialManagerHelper.IsTutorialRunning(TutorialType.FirstBattle))
		{
			m_UIDialog = UIRootPlayerScript.PlayOpenUI("UI/Map/UnlockNewLevelDialog").GetComponent<UIUnlockLevelDialog>();
			m_UIDialog.SetData(chapterID, UIUnlockLevelDialogType.UnlockChapter);
			while (m_UIDialog != null)
			{
				yield return new WaitForSeconds(0.1f);
			}
			// Opens the new chapter's level list by its position within the stage; chapter 6, for
			// example, gives index 1.
			ShowLevelList((chapterID - 1) % chapterNumInStage);
		}
		// Saved even when the tutorial skipped the dialog, so that chapter's dialog is not shown
		// later.
		SaveDataByKeyValue.SetStringWithPid("ChapterID_MaxPopedNewUnLock", chapterID.ToString());
	}

	public IEnumerator SetChapterButtons()
	{
		if (levelPoses == null)
		{
			levelPoses = new UnityEngine.UI.Text[chapterNumInStage];
		}
		if (buttons == null)
		{
			buttons = new UnityEngine.UI.Button[chapterNumInStage];
		}
		// The reference height falls as the screen widens: aspect 1.78 gives
		// (2.16-1.78)/0.83*118+650 ≈ 704, and aspect 2.16 gives 650.
		if (UIRootScript.IsDefaultScreenScale())
		{
			float proportion = Screen.width * 1f / Screen.height;
			int height = (int)((2.16 - proportion) / 0.8300000000000001 * 118.0 + 650.0);
			UIRootScript.SetScreenScale(1024, height);
		}
		// The old stage objects are replaced; Destroy takes effect at the end of the frame.
		Object.Destroy(bgObj);
		if (lvPos != null)
		{
			Object.Destroy(lvPos);
		}
		bgObj = Util3D.CreatePrefabGameObject("UI/Map/Levels/C" + (stage + 1) + "Bg");
		bgObj.transform.parent = panel.transform;
		bgObj.transform.localScale = Vector3.one;
		bgObj.GetComponent<RectTransform>().localPosition = Vector3.zero;
		bgMaskImg.SetActive(true);
		hudObj.SetActive(true);
		lvPos = Util3D.CreatePrefabGameObject("UI/Map/LevelPos" + (stage + 1));
		lvPos.name = "LevelPos";
		lvPos.transform.parent = panel.transform;
		lvPos.transform.localPosition = Vector3.zero;
		lvPos.transform.localScale = Vector3.one;
		bgObj.transform.SetAsFirstSibling();
		// Removes buttons from a previous build, as Close also does.
		for (int i = 0; i < chapterNumInStage; i++)
		{
			if (buttons != null && buttons[i] != null)
			{
				Object.Destroy(buttons[i].gameObject);
			}
		}
		int currentChapterID = GameData.GetInstance().GetCurrentChapterIndex();
		for (int number = 0; number < chapterNumInStage; number++)
		{
			levelPoses[number] = lvPos.transform.GetChild(number).GetComponent<UnityEngine.UI.Text>();
			// Table ids count from 1, while the current chapter index below is compared without
			// the +1.
			TXTchapter tempTable = ChapterReader.GetInstance().GetTable(stage * chapterNumInStage + number + 1);
			GameObject lvObj = Util3D.CreatePrefabGameObject("UI/Map/Levels/" + tempTable.pic);
			lvObj.name = tempTable.pic + "_" + number;
			if (currentChapterID == stage * chapterNumInStage + number)
			{
				GameObject vCurrentChapter = Util3D.CreatePrefabGameObject("UI/Map/Levels/Next");
				vCurrentChapter.transform.SetParent(lvObj.transform);
				vCurrentChapter.transform.localPosition = new Vector3(0f, 70f, 0f);
				vCurrentChapter.transform.localScale = Vector3.one * 0.3f;
			}
			if (!GameData.GetInstance().isLevelPass(tempTable.level_4)[2] && tempTable.chara_bonus_icon != 0)
			{
				GameObject getchar = Util3D.CreatePrefabGameObject("UI/Map/Levels/GetChar");
				getchar.transform.SetParent(lvObj.transform);
				getchar.transform.localPosition = new Vector3(0f, 21f, 0f);
				getchar.transform.localScale = new Vector3(0.624f, 0.624f, 0.624f);
				LegendCharIcon iconView = (LegendCharIcon)LegendCharIcon.Create(new CharacterData(tempTable.chara_bonus_icon, 1, CharacterOwnership.Self));
				getchar.transform.GetChild(0).GetComponent<ComIcon>().SetupIcon(iconView);
				iconView.comIcon.RemoveSubView("star");
				iconView.comIcon.RemoveSubView("lv");
			}
			buttons[number] = lvObj.GetComponent<UnityEngine.UI.Button>();
			buttons[number].gameObject.SetActive(true);
			// Each button is moved onto the matching LevelPos marker, so LevelPos needs at least
			// four children; z is then flattened to 0.
			buttons[number].transform.parent = lvPos.transform;
			(buttons[number].transform as RectTransform).anchoredPosition = (levelPoses[number].transform as RectTransform).anchoredPosition;
			Vector3 temp = (buttons[number].transform as RectTransform).localPosition;
			(buttons[number].transform as RectTransform).localPosition = new Vector3(temp.x, temp.y, 0f);
			if (number == 6)
			{
				(buttons[number].transform as RectTransform).localScale = Vector3.one * 1.5f;
			}
			else
			{
				(buttons[number].transform as RectTransform).localScale = Vector3.one * 1.5f;
			}
			buttons[number].transform.FindChild("Image").GetComponentInChildren<UnityEngine.UI.Text>().text = LocalizationManager.GetInstance().GetString(ChapterReader.GetInstance().GetTable(stage * chapterNumInStage + number + 1).name);
			AddLevelListener(number);
		}
		// Called after all buttons exist so the controller sees the new set.
		uiMap.mController.SetChapterButtons();
		yield return 0;
	}

	public void ShowLevelList(int num)
	{
		m_BtnEsc.gameObject.SetActive(false);
		uiMap.ShowDetailLevels(stage, stage * chapterNumInStage + num, 1);
		for (int i = 0; i < chapterNumInStage; i++)
		{
			if (i != num && buttons != null && buttons[i] != null && buttons[i].image.sprite != buttons[i].spriteState.disabledSprite)
			{
				buttons[i].image.sprite = buttons[i].spriteState.highlightedSprite;
			}
		}
		if (buttons != null && buttons[num] != null)
		{
			buttons[num].image.sprite = buttons[num].spriteState.pressedSprite;
		}
	}

	/// <summary>
	/// Taking num as a parameter gives each listener its own copy; capturing the for loop's counter
	/// directly would make every button use its final value.
	/// </summary>
	protected void AddLevelListener(int num)
	{
		buttons[num].onClick.AddListener(delegate
		{
			ShowLevelList(num);
		});
	}

	/// <summary>
	/// Resets every button that is not disabled to its highlighted sprite, and needs
	/// SetChapterButtons to have filled buttons.
	/// </summary>
	public void SetButtonSpriteNormal()
	{
		for (int i = 0; i < chapterNumInStage; i++)
		{
			if (buttons[i].image.sprite != buttons[i].spriteState.disabledSprite)
			{
				buttons[i].image.sprite = buttons[i].spriteState.highlightedSprite;
			}
		}
	}

	public void DisableButton(int i)
	{
		buttons[i].enabled = false;
		buttons[i].image.sprite = buttons[i].spriteState.disabledSprite;
		Color color = buttons[i].transform.FindChild("Image").GetComponentInChildren<UnityEngine.UI.Text>().color;
		// White text (1, 1, 1, 1) becomes (0.6, 0.6, 0.6, 0.9).
		color = new Color(color.r * 0.6f, color.g * 0.6f, color.b * 0.6f, color.a * 0.9f);
		buttons[i].transform.FindChild("Image").GetComponentInChildren<UnityEngine.UI.Text>().color = color;
	}

	private void Update()
	{
	}
}
