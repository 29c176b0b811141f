namespace legend.battle.logic
{
	/// <summary>
	/// A heal in progress: its base amount and the amount after boosts.
	/// </summary>
	public class TempAttributeStruct
	{
		public int dataBase;
		public int data;
	}
}
