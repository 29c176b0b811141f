/*
 * Configures one battle slot for a local battle test: Init fills the character, level, plus and
 * four skill-level dropdowns from the character and skill tables, spawns four equipment panels,
 * and wires listeners that write each choice into the shared
 * LocalTestApp.GetInstance().testChars[pos] record. Init must run before the other methods, since
 * they rely on charTypes, equips and the listeners it sets up. Changes cascade: picking a
 * character rebuilds the level and skill-level lists, and changing plus rebuilds the level list.
 * ReadDataAndShow pushes the current dropdown state back into the shared record and refreshes the
 * captions.
 */
using UnityEngine;
using UnityEngine.UI;

//单个战斗角色配置控制器
public class BattleTestConfigItem : MonoBehaviour {
    /// <summary>
    /// Shows the slot number; rewritten by Init and ResetPositions.
    /// </summary>
    public Text titlePosText;
    public Dropdown charDropDown;
    public Dropdown lvDropDown;
    public Dropdown plusDropDown;
    public Dropdown[] skillLvDropDown;
    /// <summary>
    /// Receives the slot button label through SetPosBtnText whenever the character list or plus
    /// value is rebuilt.
    /// </summary>
    public BattleTestConfigUIScript uiscript;
    /// <summary>
    /// Slot index, used both as the index into testChars and tempLv and as the label number.
    /// </summary>
    public int pos;
    /// <summary>
    /// Filled by Init with four spawned panels whose eType runs from 1 to 4.
    /// </summary>
    public BattleTestEquipItem[] equips = new BattleTestEquipItem[4];
    
    /// <summary>
    /// Maps a charDropDown option index to a character table id, with index 0 holding -1 for no
    /// character; the lists Init builds must stay under 300 options.
    /// </summary>
    public int[] charTypes = new int[300];

    void Start () {
	
	}

    public void Init(int i)
    {
        // Reallocating clears ids from a previous Init so stale entries cannot map to new options.
        charTypes = new int[300];
        charDropDown.options.Clear();
        pos = i;
        titlePosText.text = i + "号位置";

        // Option 0 is the empty choice; its id of -1 is what the update methods test to skip table
        // lookups.
        charDropDown.options.Add(new Dropdown.OptionData("无"));
        charTypes[0] = -1;
        // Scans fixed id ranges and keeps only ids the reader returns a table for, so gaps inside
        // a range add no option; the id is stored at the index of the option just added.
        for (int j = 0; j < 167; j++)
        {
            g.txt.TXTFactory.TXTcharacter table = legend.battle.logic.CharacterReader.GetInstance().GetTable(j);
            if (table != null)
            {
                charDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetInstance().GetString(table.name) + " " + table.rare + "星"));
                charTypes[charDropDown.options.Count - 1] = table.id;
            }
        }
        for (int j = 172; j < 189; j++)
        {
            g.txt.TXTFactory.TXTcharacter table = legend.battle.logic.CharacterReader.GetInstance().GetTable(j);
            if (table != null)
            {
                charDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetInstance().GetString(table.name) + " " + table.rare + "星"));
                charTypes[charDropDown.options.Count - 1] = table.id;
            }
        }
        for (int j = 190; j < 217; j++)
        {
            g.txt.TXTFactory.TXTcharacter table = legend.battle.logic.CharacterReader.GetInstance().GetTable(j);
            if (table != null)
            {
                charDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetInstance().GetString(table.name) + " " + table.rare + "星"));
                charTypes[charDropDown.options.Count - 1] = table.id;
            }
        }
        for (int j = 5007; j < 5011; j++)
        {
            g.txt.TXTFactory.TXTcharacter table = legend.battle.logic.CharacterReader.GetInstance().GetTable(j);
            if (table != null)
            {
                charDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetInstance().GetString(table.name) + " " + table.rare + "星"));
                charTypes[charDropDown.options.Count - 1] = table.id;
            }
        }

        // The character must be written into the shared record before UpdateCharLvOptions runs,
        // because that method reads charType from there.
        LocalTestApp.GetInstance().testChars[pos].charType = charTypes[charDropDown.value];
        UpdateCharLvOptions();

        plusDropDown.options.Clear();
        // Offers plus values 0 to 19, and the option index equals the plus value.
        for (int j = 0; j < 20; j++)
        {
            plusDropDown.options.Add(new Dropdown.OptionData(j.ToString()));
        }
        // Sets the caption directly so the label is correct without a value change event.
        plusDropDown.captionText.text = plusDropDown.options[plusDropDown.value].text;

        UpdateSkillLvOptions();

        //装备
        for (int j = 0; j < 4; j++)
        {
            // Each panel is loaded and instantiated, then stacked down the right side: y is -50
            // for the first and -350 for the fourth.
            GameObject resObj = Resources.Load("UI/BattleTestEquip") as GameObject;
            GameObject equipObj = GameObject.Instantiate(resObj);
            equipObj.transform.parent = gameObject.transform;
            equipObj.transform.GetComponent<RectTransform>().localPosition = new Vector3(250, -100 * j - 50, 0);
            equips[j] = equipObj.GetComponent<BattleTestEquipItem>();
            equips[j].eType = j+1;
            equips[j].itemPos = j;
            equips[j].Init(i);
        }

        // Choosing a real character forces plus to 15 in both the dropdown and the record before
        // the level and skill lists are rebuilt; choosing the empty option keeps the previous plus
        // value.
        charDropDown.onValueChanged.AddListener((int index) => {
            LocalTestApp.GetInstance().testChars[pos].charType = charTypes[index];
            if (charTypes[index] != -1)
            {
                plusDropDown.value = 15;
                LocalTestApp.GetInstance().testChars[pos].pChar.plus = (sbyte)15;
            }
            UpdateCharLvOptions();
            UpdateSkillLvOptions();
        });

        lvDropDown.onValueChanged.AddListener((int index) => {
            // The stored level is 1-based while the dropdown index is 0-based, so index 74 stores
            // level 75.
            LocalTestApp.GetInstance().testChars[pos].pChar.lv = (short)(lvDropDown.value+1);
        });

        plusDropDown.onValueChanged.AddListener((int index) => {
            LocalTestApp.GetInstance().testChars[pos].pChar.plus = (sbyte)plusDropDown.value;
            UpdateCharLvOptions();
        });

        // Each skill dropdown is wired through a separate method call so that every listener
        // captures its own copy of the index rather than the shared loop variable.
        for (int j = 0; j < 4; j++)
        {
            DoSkillLvChange(j);
        }
    }

    //技能选项初始化时
    protected void DoSkillLvChange(int j)
    {
        // The index j selects which of the four skill level fields in the record is written; the
        // value is stored 1-based.
        skillLvDropDown[j].onValueChanged.AddListener((int index) => {
            if (j == 0)
            {
                LocalTestApp.GetInstance().testChars[pos].pChar.skill1Lv = (sbyte)(skillLvDropDown[j].value + 1);
            }
            else if (j == 1)
            {
                LocalTestApp.GetInstance().testChars[pos].pChar.skill2Lv = (sbyte)(skillLvDropDown[j].value + 1);
            }
            else if (j == 2)
            {
                LocalTestApp.GetInstance().testChars[pos].pChar.skill3Lv = (sbyte)(skillLvDropDown[j].value + 1);
            }
            else if (j == 3)
            {
                LocalTestApp.GetInstance().testChars[pos].pChar.skill4Lv = (sbyte)(skillLvDropDown[j].value + 1);
            }
        });
    }

    //更改位置时
    public void ResetPositions()
    {
        // Called after pos has been changed from outside; it refreshes the label and passes the
        // new slot index to every equipment panel.
        titlePosText.text = pos + "号位置";

        for (int j = 0; j < 4; j++)
        {
            equips[j].pos = pos;
        }
    }

    //变更角色选项时
    protected void UpdateCharLvOptions()
    {
        // Shows the slot number and, if a character is chosen, its localized name on the slot
        // button.
        if (LocalTestApp.GetInstance().testChars[pos].charType != -1)
        {
            uiscript.SetPosBtnText(pos, pos + "\r\n" + LocalizationManager.GetInstance().GetString(legend.battle.logic.CharacterReader.GetInstance().GetTable(LocalTestApp.GetInstance().testChars[pos].charType).name));
        }
        else
        {
            uiscript.SetPosBtnText(pos, pos.ToString());
        }
        lvDropDown.options.Clear();
        lvDropDown.captionText.text = string.Empty;
        int maxLv = 0;
        if (LocalTestApp.GetInstance().testChars[pos].charType != -1)
        {
            // The level cap is the table maxlv plus the selected plus value, so a maxlv of 60 with
            // plus 15 gives options 1 to 75, and the last one is selected.
            maxLv = legend.battle.logic.CharacterReader.GetInstance().GetTable(LocalTestApp.GetInstance().testChars[pos].charType).maxlv + plusDropDown.value;
            for (int j = 0; j < maxLv; j++)
            {
                lvDropDown.options.Add(new Dropdown.OptionData((j + 1).ToString()));
            }
            // Defaulting to the highest level also writes that level into the record, which
            // overwrites any earlier choice.
            lvDropDown.value = lvDropDown.options.Count - 1;
            LocalTestApp.GetInstance().testChars[pos].pChar.lv = (short)(lvDropDown.value + 1);
            lvDropDown.captionText.text = lvDropDown.options[lvDropDown.value].text;
        }
    }

    //保存装备数据
    public void SaveSliderDatas()
    {
        // Null checks cover the case where Init has not yet filled the array.
        foreach (BattleTestEquipItem item in equips)
        {
            if (item != null)
            {
                item.SaveSliderDatas();
            }
        }
    }

    //角色技能等级选项
    protected void UpdateSkillLvOptions()
    {
        for (int k = 0; k < 4; k++)
        {
            skillLvDropDown[k].options.Clear();
            skillLvDropDown[k].captionText.text = string.Empty;
            // For the empty character, every skill dropdown is left with no options and a blank
            // caption, and the record's skill levels are not changed.
            if (LocalTestApp.GetInstance().testChars[pos].charType != -1)
            {
                g.txt.TXTFactory.TXTcharacter charTxt = legend.battle.logic.CharacterReader.GetInstance().GetTable(LocalTestApp.GetInstance().testChars[pos].charType);
                if (charTxt != null)
                {
                    int maxSkillLv = 0;
                    string skillName = string.Empty;
                    // Only the skill slot matching k is read, and a skill id of 0 leaves
                    // maxSkillLv at 0, so that dropdown stays empty.
                    if (k == 0 && charTxt.skill_1 != 0)
                    {
                        maxSkillLv = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_1, 1).skill_max;
                        skillName = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_1, 1).name;
                    }
                    else if (k == 1 && charTxt.skill_2 != 0)
                    {
                        maxSkillLv = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_2, 1).skill_max;
                        skillName = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_2, 1).name;
                    }
                    else if (k == 2 && charTxt.skill_3 != 0)
                    {
                        maxSkillLv = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_3, 1).skill_max;
                        skillName = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_3, 1).name;
                    }
                    else if (k == 3 && charTxt.skill_4 != 0)
                    {
                        maxSkillLv = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_4, 1).skill_max;
                        skillName = legend.battle.logic.SkillReader.GetInstance().GetTable(charTxt.skill_4, 1).name;
                    }

                    if (maxSkillLv > 0)
                    {
                        for (int j = 0; j < maxSkillLv; j++)
                        {
                            skillLvDropDown[k].options.Add(new Dropdown.OptionData(LocalizationManager.GetInstance().GetString(skillName) + ":" + (j + 1).ToString()));
                        }
                        // Selects the highest skill level by default and stores it 1-based in the
                        // matching field of the record.
                        skillLvDropDown[k].value = skillLvDropDown[k].options.Count - 1;
                        if (k == 0)
                        {
                            LocalTestApp.GetInstance().testChars[pos].pChar.skill1Lv = (sbyte)(skillLvDropDown[k].value + 1);
                        }
                        else if (k == 1)
                        {
                            LocalTestApp.GetInstance().testChars[pos].pChar.skill2Lv = (sbyte)(skillLvDropDown[k].value + 1);
                        }
                        else if (k == 2)
                        {
                            LocalTestApp.GetInstance().testChars[pos].pChar.skill3Lv = (sbyte)(skillLvDropDown[k].value + 1);
                        }
                        else if (k == 3)
                        {
                            LocalTestApp.GetInstance().testChars[pos].pChar.skill4Lv = (sbyte)(skillLvDropDown[k].value + 1);
                        }

                        skillLvDropDown[k].captionText.text = skillLvDropDown[k].options[skillLvDropDown[k].value].text;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the current dropdown selections back into the shared record, taking the level index
    /// from tempLv[pos] instead of the level dropdown's own state.
    /// </summary>
    public void ReadDataAndShow()
    {
        LocalTestApp.GetInstance().testChars[pos].charType = charTypes[charDropDown.value];

        // tempLv holds a 0-based dropdown index; the stored level is that index plus one.
        lvDropDown.value = LocalTestApp.GetInstance().tempLv[pos];
        LocalTestApp.GetInstance().testChars[pos].pChar.lv = (short)(lvDropDown.value + 1);
        LocalTestApp.GetInstance().testChars[pos].pChar.plus = (sbyte)plusDropDown.value;
        LocalTestApp.GetInstance().testChars[pos].pChar.skill1Lv = (sbyte)(skillLvDropDown[0].value + 1);
        LocalTestApp.GetInstance().testChars[pos].pChar.skill2Lv = (sbyte)(skillLvDropDown[1].value + 1);
        LocalTestApp.GetInstance().testChars[pos].pChar.skill3Lv = (sbyte)(skillLvDropDown[2].value + 1);
        LocalTestApp.GetInstance().testChars[pos].pChar.skill4Lv = (sbyte)(skillLvDropDown[3].value + 1);

        // Equipment panels refresh before the captions here are set, so their own data is shown
        // first.
        for (int j = 0; j < 4; j++)
        {
            equips[j].ReadDataAndShow();
        }

        charDropDown.captionText.text = charDropDown.options[charDropDown.value].text;
        // An empty level list, as when no character is chosen, would make the options lookup fail,
        // so the level caption is only set when options exist.
        if (lvDropDown.options.Count > 0)
        {
            lvDropDown.captionText.text = lvDropDown.options[lvDropDown.value].text;
        }
        plusDropDown.captionText.text = plusDropDown.options[plusDropDown.value].text;
    }

	void Update () {
	
	}
}
