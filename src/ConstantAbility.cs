/// <summary>
/// Seven stats, Hp 0 to Spd 6, as equipment sub-ability strings number them.
/// </summary>
public enum ConstantAbility
{
	Hp,
	Mp,
	Str,
	Def,
	Int,
	Res,
	Spd
}
