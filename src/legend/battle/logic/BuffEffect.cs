/*
 * Tags a buff's effect with one of three values: None, Plust or Minus.
 */
namespace legend.battle.logic
{
	public enum BuffEffect
	{
		None = 0,
		Plust = 1,
		Minus = 2
	}
}
