/*
 * Lets the player convert items from the same transform group into a target item. SetData shows
 * the target with its held-versus-needed count and a tip built from the conversion rate formula.
 * It then fills one slot for each other item in the group through setCouldTranslateItemData and
 * disables the leftover slots. A slot's button is enabled only when the player holds at least the
 * rate amount of that item, and pressing it raises translateEvent with the source and target item
 * ids. Disabled buttons get a grey material that is loaded on first use and reused.
 */
using UnityEngine;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static g.txt.TXTFactory;
using legend.battle.logic;
using g.formula;

public class UIItemTranslate : MonoBehaviour
{
	public delegate void TwoIntParamFunc(int translateId, int targetId);
	public ComIcon targetItem;
    public Text tipsTxt;
    public ComIcon[] couldTranslateItem;
    public Button[] translateButton;
    public Button escBtn;
    public TwoIntParamFunc translateEvent;

    private com.tellaren.legend.net.protocol.PItem targetPItem;
    private Material disableMaterial;

    private Material getDisableMaterial()
    {
        // Loads the grey material from Resources on first use and keeps it in disableMaterial, so
        // later calls reuse the same instance.
        if (disableMaterial == null)
            disableMaterial = Resources.Load(ConstantData.UsedShaderFolder + "DefaultGrey") as Material;
        return disableMaterial;
    }

	public UnityEngine.Events.UnityAction onEscBtn
    {
        set { escBtn.onClick.AddListener(value); }
    }

    void Start()
    {
    }

    public void SetData(com.tellaren.legend.net.protocol.PItem targetItemData)
    {
        // Kept in a field because the slot buttons read its item id when they are clicked, not
        // when they are bound.
        targetPItem = targetItemData;
        targetItem.SetupIcon(LegendItemIcon.Create(BaseTxtItemData.Create(targetItemData)));
        var haveNum = GameData.GetInstance().GetItemTotalByTemplateId(targetItemData.itemId);
        var costNum= targetItemData.num;

        // The target's count uses ACF68FFF when enough is held and FF3B31FF otherwise, e.g.
        // FF3B31FF for 3 held against a cost of 5.
        string haveColor = haveNum >= costNum ? "ACF68FFF" : "FF3B31FF";

        targetItem.AddSubView("num", new LegendSubNumIncludeIcon(haveNum, costNum, haveColor, "FFFFFFFF"));
        var itemData = ItemReader.GetInstance().GetTable(targetItemData.itemId);
        var itemName = "<color=#EF794D>" + LocalizationManager.GetInstance().GetString(itemData.name) + "</color>";
		// The rate formula runs with no arguments, and its result goes into the UI_CHA_72 text
		// together with the colored item name.
		tipsTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_72}", GFormula.runIntFormula(ConstantData.Frm_TranslateItemRate, new int[0]), itemName);
        
        var sameTransformList = ItemReader.GetInstance().GetSameTransformGroupTableList(itemData.transform_group);
        
        // Slots beyond the group size are hidden and their buttons disabled, so nothing a previous
        // SetData left in them stays usable.
        int i = 0;
        foreach (var temp in sameTransformList)
        {
            // The target itself is skipped, so i counts only the other group members and also
            // serves as the next free slot.
            if (temp.item_id != targetItemData.itemId)
            {
                setCouldTranslateItemData(i,temp);
                i++;
            }
        }
        for (int j = i; j < couldTranslateItem.Length; j++)
            couldTranslateItem[j].gameObject.SetActive(false);
        for (int j = i; j < translateButton.Length; j++)
        {
            translateButton[j].GetComponent<Image>().material = getDisableMaterial();
            translateButton[j].onClick.RemoveAllListeners();
        }
    }

    private void setCouldTranslateItemData(int i,TXTitem temp)
    {
        couldTranslateItem[i].gameObject.SetActive(true);
        couldTranslateItem[i].SetupIcon(LegendItemIcon.Create(BaseTxtItemData.Create(temp.item_id,1,false,0)));
        var haveNum = GameData.GetInstance().GetItemTotalByTemplateId(temp.item_id);
        string haveColor = string.Empty;
        // Uses the same rate formula as the tip; e.g. with a rate of 10, holding 9 leaves the
        // button disabled and holding 10 enables it.
        if (haveNum >= GFormula.runIntFormula(ConstantData.Frm_TranslateItemRate, new int[0]))
        {
            haveColor = "ACF68FFF";
            // A null material removes the grey override; listeners are cleared before binding so
            // repeated SetData calls don't stack handlers.
            translateButton[i].GetComponent<Image>().material = null;
            translateButton[i].onClick.RemoveAllListeners();
            //在这里绑定translate按钮的响应事件
            translateButton[i].onClick.AddListener(
                () =>
                {
                    if (translateEvent != null)
                    {
                        // The lambda captures temp for this slot, while targetPItem is read from
                        // the field when the button is pressed.
                        translateEvent(temp.item_id, targetPItem.itemId);
                    }
                });

        }
        else
        {
            haveColor = "FF3B31FF";
            translateButton[i].GetComponent<Image>().material = getDisableMaterial();
            translateButton[i].onClick.RemoveAllListeners();
        }
        // The slot shows only the held count, not a required amount.
        couldTranslateItem[i].AddSubView("Num", new LegendSubNumIcon(haveNum, haveColor));
    }

}
