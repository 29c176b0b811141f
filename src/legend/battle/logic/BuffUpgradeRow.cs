/*
 * Which buff values an upgrade raises: none, range, percent, or both.
 */
namespace legend.battle.logic
{
	public enum BuffUpgradeRow
	{
		None = 0,
		Range = 1,
		Percent = 2,
		RangeAndPercent = 3
	}
}
