/*
 * Popup that displays a single chest reward and closes when its OK button is pressed.
 */
using Libra.Unity.UI;
using legend.tool;
using com.tellaren.legend.net.protocol;

public class LogicChest : LIBUnityUIObj<UIChest>
{
    private PChest mChest;

    public LogicChest(PChest chest)
    {
        mChest = chest;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        // SetPrefab runs before UIScript is touched, the same order every OnCreate in these
        // screens follows.
        SetPrefab("UI/Fiend/UIChest", string.Empty);
        SetRewardData();
        UIScript.onBtnOk = Finish;    
    }

    private void Start()
    { 

    }

    private void Update()
    {

    }

    protected override bool GetPop()
    {
        return true;
    }

	private void SetRewardData()
	{
		PItem pitem = new PItem();
		// The chest is shown as an item with its id and count, and its level fixed at 1.
		pitem.itemId = mChest.id;
		pitem.lv = 1;
		pitem.num = mChest.num;
		UIScript.ShowReward(pitem);
	}
}
