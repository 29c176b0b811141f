/*
 * Opens the UIAwakenPanel prefab as a pop-up for one character. OnCreate hands it the character
 * data and closes this object through Finish when the panel's mask is tapped.
 */
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
public class LogicAwakenPanel : LIBUnityUIObj<UIAwakenPanel>
{
    private CharacterData m_CharacterData;

    public LogicAwakenPanel(CharacterData cData)
    {
        m_CharacterData = cData;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Character/UIAwakenPanel");

        UIScript.onMaskObj = Finish;
        UIScript.SetData(m_CharacterData);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
