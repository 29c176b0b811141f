/*
 * Pairs a buff with a text naming where it came from, for debug output.
 */
namespace legend.battle.logic
{
	public class BuffDebugInfo
	{
		public Buff buff;
		public string source;

		public BuffDebugInfo(Buff buff, string source)
		{
			this.buff = buff;
			this.source = source;
		}
	}
}
