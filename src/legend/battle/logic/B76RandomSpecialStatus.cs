namespace legend.battle.logic
{
	/// <summary>
	/// Puts one abnormal state, drawn at random, on the receiver with this buff's values.
	/// </summary>
	public class B76RandomSpecialStatus : Buff
	{
		private static readonly BuffType[] m_Statuses = { BuffType.Freeze, BuffType.Sleep, BuffType.Dizzy, BuffType.Blind, BuffType.Chaos };

		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			BuffType type = m_Statuses[battleManager.GetRandomG().nextInt(0, m_Statuses.Length)];
			Buff b = BuffFactory.GetInstance().CreateBuff(type);
			short effect = b.effectType;
			short sign = b.buffEffect;
			b.CopyBuffDataFrom(this);
			b.buffType = type;
			b.effectType = effect;
			b.buffEffect = sign;
			b.buffTarget = BuffTarget.SelectedTarget;
			BuffFactory.GetInstance().AddBuffTo(buffCreator, buffReceiver, b, cr, ar, turn, presentTimeType);
		}
	}
}
