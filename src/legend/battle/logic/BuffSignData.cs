namespace legend.battle.logic
{
	/// <summary>
	/// A mark that a buff on one character leaves on another, so that it acts there too.
	/// </summary>
	public class BuffSignData
	{
		public Buff sourceBuff;
		public int limit;
	}
}
