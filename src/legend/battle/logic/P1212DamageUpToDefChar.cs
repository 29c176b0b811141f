/*
 * Passive buff that raises its holder's outgoing damage only when the target's character table
 * entry has type Def. The bonus is a percentage of base damage and is announced once per action.
 */
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class P1212DamageUpToDefChar : Buff
	{
		public P1212DamageUpToDefChar()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			Character character = this.battleManager.GetCharacter(attrTheOther.posID);
			TXTcharacter table = CharacterReader.GetInstance().GetTable((int)character.cType);
			if ((ConstantCharacterAbilityType)table.type == ConstantCharacterAbilityType.Def)
			{
				// Example: damageBase 200 and buffRangeValue 30 add 200 * 30 / 100 = 60 to damage.
				attrWhoHasBuff.aaData.damage += attrWhoHasBuff.aaData.damageBase * (fix64)((long)this.buffRangeValue) / (fix64)100L;
				// Several hits in one ActionResult share the same ar, so only the first hit sends
				// a result.
				if (this.doAR != ar)
				{
					this.doAR = ar;
					this.CreateAndSendSimpleDoBuffResult(ar, null, cr);
				}
			}
		}
	}
}
