namespace legend.battle.logic
{
	/// <summary>
	/// Every sixth turn the owner's dead allies rise with buffPercentValue percent of their max HP
	/// plus buffRangeValue.
	/// </summary>
	public class P1179RaiseFellowsEverySixTurn : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (turn.turnID % 6 != 0)
			{
				return;
			}
			foreach (Character c in battleManager.GetCharacterList())
			{
				if (c.IsDead && c.cType != CharacterType.None && c.IsSameTeam(buffReceiver))
				{
					c.IsDead = false;
					c.cAttribute.HP = System.Math.Min(PassiveHelper.Amount(c.cAttribute.value[CharAttrType.MaxHP], this), c.cAttribute.value[CharAttrType.MaxHP]);
					PassiveHelper.Show(this, c, c.cAttribute.HP, "+", cr, ar, turn);
				}
			}
		}
	}
}
