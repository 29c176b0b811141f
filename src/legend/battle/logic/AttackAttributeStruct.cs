namespace legend.battle.logic
{
	/// <summary>
	/// The numbers of one attack while it is worked out, for both attacker and defender.
	/// </summary>
	public class AttackAttributeStruct
	{
		public fix64 attack;
		public fix64 defence;
		public fix64 inte;
		public fix64 resistance;
		public fix64 critical;
		public fix64 speed;
		public fix64 damage;
		public fix64 damageBase;
		public fix64 hitchance;
		public fix64 criticalDamage;
		public CharacterElement element;
		public AttributeType attribute;
		public string range;
		public int turnID;
		public bool IsFirstOrder;
		public bool IsLastOrder;
		public int lastOrderCharID;
		public bool isCriticalHit;
		public bool miss;
	}
}
