/*
 * Opens the UICharacter2D prefab as a pop-up for a given image. The constructor takes the Image
 * from the GameObject, and OnCreate passes it to Refresh and closes through Finish on the return
 * tap.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using Libra.Unity.UI;
using UnityEngine;

public class LogicCharacter2D : LIBUnityUIObj<UICharacter2D>
{
    private Image m_2D;

    public LogicCharacter2D(GameObject img)
    {
        m_2D = img.GetComponent<Image>();
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Character/UICharacter2D");
        UIScript.onTapReturn = Finish;
        UIScript.Refresh(m_2D);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
