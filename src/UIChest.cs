/*
 * View for the chest reward popup. It localizes the title, shows one item icon with a count and
 * the item's name, and forwards OK clicks to the assigned handler.
 */
using Libra.Unity.UI;
using Libra.Unity;
using Libra.Unity.UI.ScrollList;
using UnityEngine;
using UnityEngine.UI;

public class UIChest : BaseUGUI
{
    [SerializeField]
    private Text TitleTxt;
    [SerializeField]
    private Button m_BtnOk;
    [SerializeField]
    private Text itemNameTxt;
    [SerializeField]
    private GameObject rewardObj1;
    
    /// <summary>
    /// Write-only; each assignment adds another listener and none are removed, so setting it twice
    /// runs both handlers.
    /// </summary>
    public UnityEngine.Events.UnityAction onBtnOk
    {
        set
        {
            m_BtnOk.onClick.AddListener(value);
        }
    }

    void Start () 
    {
        TitleTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_27}");
    }


    void Update () 
    {
    }

    public void ShowReward(com.tellaren.legend.net.protocol.PItem pItem)
    {
        // Item data is built once here for the name text and again inside the icon call.
        var icon1 = BaseTxtItemData.Create(pItem);
        rewardObj1.GetComponent<ComIcon>().SetupIcon(LegendItemIcon.Create(
                BaseTxtItemData.Create(pItem), false));
        // Overlays the item count on the reward icon.
        rewardObj1.GetComponent<ComIcon>().AddSubView("Num", new LegendSubNumIcon(pItem.num, "FFFFFFFF"));
        rewardObj1.SetActive(true);
        itemNameTxt.text = icon1.name;
    }
}
