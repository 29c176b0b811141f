/*
 * Dialog for character pieces. Refresh builds an icon for the item id with an "X<num>" count and a
 * pieces marker. It then fills two localized texts, the upper one formatted with the count and the
 * item's localized name. The close button destroys the dialog immediately.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity.UI;
using legend.battle.logic;

public class UICharPiecesDialog : MonoBehaviour
{
    public Text upText;
    public Text downText;
    public ComIcon charPiecesIcon;
    public Button btn_Esc;

    void Start()
    {
        btn_Esc.onClick.AddListener(delegate ()
        {
            DestroyImmediate(gameObject);
        });
    }

    public void Refresh(int itemID, int num)
    {
        // The icon's item is created with a count of 1; the real count is shown by the "num"
        // subview.
        IItemData itemData = BaseTxtItemData.Create(itemID, 1, false, 0);
        charPiecesIcon.SetupIcon(LegendItemIcon.Create(itemData, false));
        charPiecesIcon.AddSubView("num", new LegendSubTxtIcon("X" + num));
        charPiecesIcon.AddSubView("Pieces", new LegendSubPieces());
        upText.text = LocalizationManager.GetInstance().GetString("${UI_CHA_58}", num, LocalizationManager.GetInstance().GetString(ItemReader.GetInstance().GetTable(itemID).name));
        downText.text = LocalizationManager.GetInstance().GetString("${UI_CHA_59}");
    }
}
