namespace g.debug
{
	/// <summary>
	/// Named by a using alias only.
	/// </summary>
	public class debugger
	{
	}
}
