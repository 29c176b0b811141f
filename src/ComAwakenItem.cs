/*
 * Fills one row of an awakening list for a given plus level, measured against a character's
 * current data. SetData writes the title, highlights the row in green when the plus matches the
 * character's own, and picks the description by plus level, linking passive skills at 3 and 6. For
 * 3, 6 and 9 it also shows stat gains via ShowAbilityChange. That method copies the character's
 * protocol data through a byte buffer, sets the plus, rebuilds attributes and prints the
 * difference from current stats. A link tap opens a passive skill tip.
 */
using UnityEngine;
using UnityEngine.UI;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using g.utils;
using Libra.Unity.UI;

public class ComAwakenItem : MonoBehaviour
{
    public Text awakenTxt;
    public LinkImageText awakenInfoTxt;
    public GameObject abilityList;
    public Text hpText;
    public Text strText;
    public Text defText;
    public Text inteText;
    public Text resText;
    public Image selfFlagImg;
    public Image titleIconImg;

    void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    public void SetData(int plus, CharacterData cData)
    {
        awakenTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_68}", plus);
        // Highlighting happens only in this branch; the else only hides the self flag and leaves
        // colors as they were.
        if (plus == cData.plus)
        {
            selfFlagImg.gameObject.SetActive(true);
            PNGs.SetImage(titleIconImg, "skill_titleicon_green", true);
            hpText.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            strText.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            defText.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            inteText.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            resText.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
            awakenTxt.color = new Color(104.0f / 255.0f, 158.0f / 255.0f, 27.0f / 255.0f);
        }
        else
        {
            selfFlagImg.gameObject.SetActive(false);
        }
        // Plus levels outside 1 to 9 fall through, leaving the description and stat panel
        // unchanged.
        switch (plus)
        {
            case 1:
            case 2:
            case 4:
            case 5:
            case 7:
            case 8:
                awakenInfoTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                abilityList.gameObject.SetActive(false);
                break;
            case 3:
                if (cData.passiveSkill2 != null)
                {
                    // The skill id goes into the href so OnHrefClick can read it back; without a
                    // second passive skill only the plain line is shown.
                    awakenInfoTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_70}", "<a href=" + cData.passiveSkill2.skillId + ">" + cData.passiveSkill2.GetSkillName() + "</a>") + "," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                    awakenInfoTxt.onHrefClick.AddListener(OnHrefClick);
                }
                else
                {
                    awakenInfoTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                }
                ShowAbilityChange(plus, cData);
                break;
            case 6:
                if (cData.passiveSkill3 != null)
                {
                    awakenInfoTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_70}", "<a href=" + cData.passiveSkill3.skillId + ">" + cData.passiveSkill3.GetSkillName() + "</a>") + "," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                    awakenInfoTxt.onHrefClick.AddListener(OnHrefClick);
                }
                else
                {
                    awakenInfoTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                }
                ShowAbilityChange(plus, cData);
                break;
            case 9:
                awakenInfoTxt.text = "<color=blue>" + LocalizationManager.GetInstance().GetString("${UI_CHA_71}", 25)+"</color>" + "," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                ShowAbilityChange(plus, cData);
                break;
        }
    }

    private void OnHrefClick(string hrefName)
    {
        Debug.Log("点击了 " + hrefName);

        // The href text is parsed as an int passive skill id; int.Parse throws on anything
        // non-numeric.
        LegendRoot.GetInstance().ActiveObj(new LogicTipsPassiveSkill(PassiveSkillData.CreateSkillData(int.Parse(hrefName))));
    }

    void ShowAbilityChange(int plus, CharacterData cData)
    {
        abilityList.gameObject.SetActive(true);
        // Writing to a buffer and reading into a new PCharacter makes a separate object, so
        // setting plus below does not touch cData.
        PCharacter tempPCharacter = new PCharacter();
        GByteBuf buff = new GByteBuf();
        cData.PCharacter.write(buff);
        tempPCharacter.read(buff);
        tempPCharacter.plus = (sbyte)plus;
        CharacterAttribute tempCharacterAttribute = new CharacterAttribute(CharacterTableType.Character, cData.characterId, 0, cData.lv, 0, tempPCharacter, CharacterOwnership.Self);
        // Each line is the gain at this plus, e.g. computed max HP 1120 against current 1000 shows
        // +120.
        hpText.text = "+" + (tempCharacterAttribute.baseValue[CharAttrType.MaxHP] - cData.maxhp) + "";
        strText.text = "+" + (tempCharacterAttribute.baseValue[CharAttrType.Strength] - cData.str) + "";
        defText.text = "+" + (tempCharacterAttribute.baseValue[CharAttrType.Defence] - cData.def) + "";
        inteText.text = "+" + (tempCharacterAttribute.baseValue[CharAttrType.Intelligent] - cData.inte) + "";
        resText.text = "+" + (tempCharacterAttribute.baseValue[CharAttrType.Resistence] - cData.res) + "";
    }
}
