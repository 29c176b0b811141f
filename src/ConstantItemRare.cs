/// <summary>
/// Item quality, as the item table's rare column holds it.
/// </summary>
public enum ConstantItemRare
{
	Normal = 1,
	Good = 2,
	Excellent = 3,
	Epic = 4,
	Legend = 5
}
