/*
 * Declares a GTXT row type, nested in TXTFactory, that adds no fields of its own.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTgacha_g : GTXT
		{
		}
	}
}
