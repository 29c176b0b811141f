/*
 * Holds one help_button table row: integer id and group plus a loc string.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXThelp_button : GTXT
		{
			public int id;
			public int group;
			public string loc;
		}
	}
}
