using Libra;
using Libra.Unity;
using g.formula;

/// <summary>
/// Asks whether to buy energy with gems (formula price gems for energy_repoint energy) and buys it.
/// </summary>
public class LogicBuyEnergy : LIBObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		string msg = LocalizationManager.GetInstance().GetString("${LOC_SHOP_BUY_ENERGY}", GFormula.runIntFormula(ConstantData.Frm_PriceBuyEnergy), GFormula.runIntFormula(ConstantData.Frm_Energy_Repoint));
		LegendRoot.GetInstance().PopQueryDialog(msg, (AlertDialog dialog, byte whichButton, int dialogId) =>
		{
			if (whichButton == 1)
			{
				NetworkManager.GetHandler().SendRequest(new BuyEnergyRequest());
			}
			dialog.Cancel();
			Finish();
		});
	}
}
