/*
 * Pop-up listing every grade of a character. It collects the ids in the same table group as the
 * given character by scanning downward and then upward from its id, each scan stopping at the
 * first id with no table row. It then adds one grade entry per id to the view in ascending order.
 */
using System.Collections.Generic;
using UnityEngine;
using Libra.Unity.UI;
using Libra.Unity;

using com.tellaren.legend.net.protocol;
using legend.battle.logic;

public class LogicUpdateGradePanel : LIBUnityUIObj<UIUpdateGradePanel>
{
    CharacterData m_CharacterData;

    public LogicUpdateGradePanel(CharacterData cData)
    {
        m_CharacterData = cData;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UIUpdateGradePanel");
        UIScript.escFunc = Finish;
        SetData();
    }

    protected override bool GetPop()
    {
        return true;
    }

    void SetData()
    {
        List<int> gradeList = new List<int>();
        int cId = m_CharacterData.characterId;
        g.txt.TXTFactory.TXTcharacter thisTable = legend.battle.logic.CharacterReader.GetInstance().GetTable(cId);

        // Ids of other groups inside the range are skipped but do not end the scan; only a missing
        // row does. Example: from 1003 in group 7, rows 1002 and 1001 of group 7 are added, and
        // the scan stops at 1000 if it has no row.
        while (true)
        {
            --cId;
            g.txt.TXTFactory.TXTcharacter t = CharacterReader.GetInstance().GetTable(cId);
            if (t != null)
            {
                if (t.group == thisTable.group)
                {
                    gradeList.Add(cId);
                }
            }
            else
            {
                break;
            }
        }

        // Same scan upward from the original id.
        cId = m_CharacterData.characterId;
        while (true)
        {
            ++cId;
            g.txt.TXTFactory.TXTcharacter t = CharacterReader.GetInstance().GetTable(cId);
            if (t != null)
            {
                if (t.group == thisTable.group)
                {
                    gradeList.Add(cId);
                }
            }
            else
            {
                break;
            }
        }
        // The starting id is added once here, and the sort restores ascending order after the
        // downward scan added ids in reverse.
        gradeList.Add(m_CharacterData.characterId);
        gradeList.Sort();
        for (int i = 0; i < gradeList.Count; i++)
        {
            UIScript.AddComCharacterGrade(m_CharacterData, gradeList[i]);
        }
    }
}
