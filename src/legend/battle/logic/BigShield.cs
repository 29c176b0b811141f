namespace legend.battle.logic
{
	/// <summary>
	/// A shield over a whole side: it takes the side's hits with its caster's attributes.
	/// </summary>
	public class BigShield
	{
		public int Hp;
		public CharacterAttribute cAttribute;
	}
}
