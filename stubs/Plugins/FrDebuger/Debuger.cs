// Stand-in for the maker's FrDebuger library: its log helper, which nothing here calls.
namespace FrDebuger
{
	public static class Debuger
	{
	}
}
