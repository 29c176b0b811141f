/// <summary>
/// Before a battle: the character and item bags must have room for what it may bring, else the
/// player is offered more room.
/// </summary>
public static class GridChecker
{
	public static bool CheckGridNum()
	{
		if (GameData.GetInstance().Player.character.Count >= g.formula.GFormula.runIntFormula(ConstantData.Frm_Hero_Max) + GameData.GetInstance().characterGrids)
		{
			LegendRoot.GetInstance().PopPurchaseGrid(LogicLackGrid.GridType.Character);
			return false;
		}
		if (GameData.GetInstance().Player.items.Count >= g.formula.GFormula.runIntFormula(ConstantData.Frm_Item_Max) + GameData.GetInstance().itemGrids)
		{
			LegendRoot.GetInstance().PopPurchaseGrid(LogicLackGrid.GridType.Item);
			return false;
		}
		return true;
	}
}
