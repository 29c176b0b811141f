/*
 * Scales by percent or per-mille in long so the product cannot overflow; division truncates, so
 * Percentage(7, 50) is 3.
 */
namespace legend.battle.logic
{
	public static class MathHelper
	{
		public static int Percentage(int value, int percent)
		{
			return (int)((long)value * percent / 100);
		}

		public static int ThousandPercentage(int value, int thousandth)
		{
			return (int)((long)value * thousandth / 1000);
		}
	}
}
