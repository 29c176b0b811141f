/*
 * Fills a character grade panel with star rarity, max level and five stats. SetData reads the
 * table row for characterID and adds an awakening bonus to maxlv by formula. Each stat is the gap
 * between cData's current and base value plus a formula result from table base, growth, awakening
 * attribute and max level. GetPlusAttrParam picks the awakening attribute column from the
 * character's awaken_type. When cData is the character characterID names, every stat text turns
 * green and the arrow and green title icon are shown.
 */
using UnityEngine;
using legend.battle.logic;
using static g.txt.TXTFactory;
using UnityEngine.UI;
using g.formula;
using Libra.Unity.UI;

public class ComCharacterGrade : MonoBehaviour
{
    public ComStar starArray;
    public Text maxLvTxt;
    public Text hpTxt;
    public Text atkTxt;
    public Text defTxt;
    public Text intTxt;
    public Text resTxt;
    public GameObject flagArrow;
    public Image flagTitleImg;

    void Start()
    {
    }

    void Update()
    {
    }

    public void SetData(CharacterData cData, int characterID)
    {
        //绿色标记
        if (cData.characterId == characterID)
        {
            maxLvTxt.color = new Color(104.0f/255.0f, 158.0f/255.0f, 27.0f/255.0f);
            hpTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            atkTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            defTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            intTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            resTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            flagArrow.SetActive(true);
            PNGs.SetImage(flagTitleImg, "skill_titleicon_green");
        }
        // Rarity, max level and growth come from characterID's row, not from cData.characterId.
        TXTcharacter charTable = CharacterReader.GetInstance().GetTable(characterID);

        starArray.Set(charTable.rare);
        // The max level bonus depends only on cData.plus, the awakening level.
        int maxLv = charTable.maxlv + GFormula.runIntFormula(ConstantData.Frm_Plus_Character_Max_Lv_Up, new int[]{cData.plus});
        maxLvTxt.text = "Max Lv." + maxLv;
        //属性
        //----基础属性增幅---
        int hpAdd = cData.maxhp - cData.selfMaxhp;
        // Each Add value is the part of a current stat above its base. For example, str 340 with
        // selfStr 300 adds 40 to the shown attack, and hpAdd above follows the same rule.
        int strAdd = cData.str - cData.selfStr;
        int defAdd = cData.def - cData.selfDef;
        int intAdd = cData.inte - cData.selfInt;
        int resAdd = cData.res - cData.selfRes;

        //----觉醒属性增幅----
        int plusAttr = 0;                                                                                //觉醒属性总和
        // At plus 0, plusAttr stays 0 and the awakening table is not read.
        if (cData.plus > 0)
        {
            plusAttr = GetPlusAttrParam(characterID, cData.plus);
        }

        // The same plusAttr and maxLv feed all five formulas. Only the base and growth columns
        // differ between stats.
        int hpPlus = GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { charTable.hp, charTable.hp_grow, plusAttr, maxLv });
        int strPlus = GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { charTable.str, charTable.str_grow, plusAttr, maxLv });
        int defPlus = GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { charTable.def, charTable.def_grow, plusAttr, maxLv });
        int intPlus = GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { charTable.inte, charTable.inte_grow, plusAttr, maxLv });
        int resPlus = GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { charTable.res, charTable.res_grow, plusAttr, maxLv });

        hpTxt.text = (hpAdd + hpPlus).ToString();
        atkTxt.text = (strAdd + strPlus).ToString();
        defTxt.text = (defAdd + defPlus).ToString();
        intTxt.text = (intAdd + intPlus).ToString();
        resTxt.text = (resAdd + resPlus).ToString();
    }

    /// <summary>
    /// 获得角色觉醒属性
    /// </summary>
    protected int GetPlusAttrParam(int charID, int plus)
    {
        int awakeNum = 0;
        TXTcharacter_awaken awaken = CharacterAwakenReader.GetInstance().GetTable(plus);
        TXTcharacter charTable = CharacterReader.GetInstance().GetTable(charID);
        int charAwakenType = charTable.awaken_type;
        // The awakening row is chosen by awakening level and the column by awaken_type. Types 0 to
        // 5 map to their matching awaken_attr column, and any other value, including negative
        // ones, falls back to awaken_attr_5.
        switch (charAwakenType)
        {
            case 0:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_0;
                break;
            case 1:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_1;
                break;
            case 2:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_2;
                break;
            case 3:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_3;
                break;
            case 4:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_4;
                break;
            case 5:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_5;
                break;
            default:
                awakeNum = CharacterAwakenReader.GetInstance().GetTable(plus).awaken_attr_5;
                break;
        }
        return awakeNum;
    }
}
