/*
 * A yes-or-no flag; False is 0, so it is the default.
 */
namespace legend.battle.logic
{
	public enum OverlayType
	{
		False = 0,
		True = 1
	}
}
