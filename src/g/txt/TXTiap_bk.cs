namespace g.txt
{
	public abstract partial class TXTFactory
	{
		/// <summary>
		/// Declares a GTXT row type, nested in TXTFactory, that adds no fields of its own.
		/// </summary>
		public class TXTiap_bk : GTXT
		{
		}
	}
}
