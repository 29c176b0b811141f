/*
 * Shows a choice of payment method for the product in id; either button starts DoPurchase with
 * that id and its pay type, calls ShowLoading(false) and closes the dialog.
 */
using UnityEngine;
using Libra.Unity.UI;
using Libra.Unity;
using UnityEngine.Events;
using FreyrIap;

public class LogicPayChoiceList : LIBUnityUIObj<UIPayChoiceList>
{
	/// <summary>
	/// Both button handlers read this when tapped, so it must be set before a tap.
	/// </summary>
	public string id { get; set; }
    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Shop/UIPayChoiceList");

        UIScript.onTapEsc = Finish;
		UIScript.onTapZFBBtn = () =>
		{
			FrIapUtils.GetInstance ().DoPurchase (id, FrPayType.ALIPAY);
			LegendRoot.GetInstance ().ShowLoading (false);
			Finish ();
		};
		UIScript.onTapWXBtn = () =>
		{
			FrIapUtils.GetInstance ().DoPurchase (id, FrPayType.WXPAY);
			LegendRoot.GetInstance ().ShowLoading (false);
			Finish ();
		};
    }

    void Start()
    {

    }

    void Update()
    {
		
    }

}
