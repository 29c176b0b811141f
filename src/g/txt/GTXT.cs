/*
 * Empty base of table rows; GTXTStorage stores and casts rows through it.
 */
namespace g.txt
{
	public class GTXT
	{
	}
}
