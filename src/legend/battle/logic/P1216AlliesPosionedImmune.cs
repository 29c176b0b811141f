/*
 * When created, places this buff's sign data on the creator's living teammates. Only characters
 * alive and on the same team at that moment are marked.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class P1216AlliesPosionedImmune : Buff
	{
		public P1216AlliesPosionedImmune()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			List<Character> characterList = this.battleManager.GetCharacterList();
			foreach (Character character in characterList)
			{
				// Dead characters are skipped, and this is a single pass, so characters that later
				// join or revive are not covered.
				if (!character.IsDead && character.IsSameTeam(this.buffCreator))
				{
					this.CreateBuffSignDataOn(character);
				}
			}
		}
	}
}
