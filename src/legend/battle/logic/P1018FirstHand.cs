namespace legend.battle.logic
{
	/// <summary>
	/// Moves first: at each turn start its speed passes everyone else's.
	/// </summary>
	public class P1018FirstHand : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int fastest = 0;
			foreach (Character c in battleManager.GetCharacterList())
			{
				if (!c.IsDead && c != buffReceiver && c.cAttribute.value[CharAttrType.Speed] > fastest)
				{
					fastest = c.cAttribute.value[CharAttrType.Speed];
				}
			}
			if (buffReceiver.cAttribute.value[CharAttrType.Speed] <= fastest)
			{
				buffReceiver.cAttribute.value[CharAttrType.Speed] = fastest + 1;
			}
		}
	}
}
