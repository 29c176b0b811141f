/// <summary>
/// An empty item slot.
/// </summary>
public class LegendItemGridIcon : LegendBaseIcon
{
	public override void OnView()
	{
		SetCellImage("item_grid");
	}
}
