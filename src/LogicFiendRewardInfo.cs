/*
 * Popup showing raid reward information that closes on its escape button.
 */
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;

public class LogicFiendRewardInfo : LIBUnityUIObj<UIFiendRewardInfo>
{
	public LogicFiendRewardInfo()
	{

	}

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Fiend/UIFiendRewardInfo", string.Empty);
        UIScript.onEscBtn = () => { Finish(); };
    }

    protected override bool GetPop()
    {
        return true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();


    }
}
