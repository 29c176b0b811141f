/*
 * Arranges the main character choice items and wires them to a callback that receives the
 * character group id. RefreshUI first moves the items into group order 1–4 and gives each a
 * language-specific banner. It then locks every item and finally unlocks the groups the player
 * owns, moving them in front of the locked ones.
 */
using Libra.Unity.UI;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIMainCharacterChoose : BaseUGUI
{
    public ComMainCharacterChooseItem[] mainCharacterChooseList;

    public Button escBtn;

    public OneIntParamFunc onCharacterChooseItemEvent;

    /// <summary>
    /// Group ids in display order. Slot i of mainCharacterChooseList ends up holding the item whose
    /// group id is serialList[i].
    /// </summary>
    private int[] serialList = new int[] {1,2,3,4};

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    void Start()
	{
	}

    void Update()
    {
    }

    public void RefreshUI()
    {        
        for (int i = 0; i < serialList.Length; i++)
        {
            for(int j=0;j<mainCharacterChooseList.Length;j++)
            {
                // Swaps the matching item into slot i. Slots before i already hold earlier ids, so
                // they are not disturbed.
                if (mainCharacterChooseList[j].characterGroupId == serialList[i] )
                {
                    ComMainCharacterChooseItem itemTemp = mainCharacterChooseList[j];
                    mainCharacterChooseList[j] = mainCharacterChooseList[i];
                    mainCharacterChooseList[i] = itemTemp;
                }
            }

            string iconName = "banner1_saints";
            switch (LocalizationManager.GetInstance().currentLanguage)
            {
                // Chinese uses "banner{id}_saints"; any other language adds "_jp", for example
                // group 3 gives "banner3_saints_jp".
                case "Chinese":
                    iconName = "banner" + mainCharacterChooseList[i].characterGroupId + "_saints";
                    break;
                default:
                    iconName = "banner" + mainCharacterChooseList[i].characterGroupId + "_saints_jp";
                    break;
            }

            PNGs.SetImage(mainCharacterChooseList[i].transform.GetChild(0).GetComponent<Image>(), iconName, true);
        }

        //按编号排序
        for (int i = 0; i < mainCharacterChooseList.Length; i++)
        {
            mainCharacterChooseList[i].transform.SetSiblingIndex(i);

            mainCharacterChooseList[i].SetLock(true);
            AddBtnDelegateEvent(mainCharacterChooseList[i].gameObject, OnMainCharacterChooseItem);
        }

        //解封已有角色
        for (int i = mainCharacterChooseList.Length - 1; i >= 0; --i)
        {
            if (GameData.GetInstance().IsExistOneGroupCharacter(mainCharacterChooseList[i].characterGroupId))
            {
                mainCharacterChooseList[i].SetLock(false);
                mainCharacterChooseList[i].transform.SetSiblingIndex(0);
            }
        }
    }

    void OnMainCharacterChooseItem(GameObject obj)
    {
        if (onCharacterChooseItemEvent != null)
        {
            onCharacterChooseItemEvent(obj.GetComponent<ComMainCharacterChooseItem>().characterGroupId);
        }
    }

    public delegate void OneIntParamFunc(int groupId);
}
