/// <summary>
/// Rarity steps that the equipment rules compare with.
/// </summary>
public static class ConstantRare
{
	public const ConstantItemRare rR4 = ConstantItemRare.Epic;
}
