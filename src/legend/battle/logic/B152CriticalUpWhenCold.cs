/*
 * Attacker-side buff that sets the holder's aaData.critical to 100 when the target has the
 * LessMpRecover buff; otherwise it leaves the attack data unchanged.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 目标魔法回复减少时必定暴击
    /// </summary>
    public class B152CriticalUpWhenCold : Buff {
        public B152CriticalUpWhenCold() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "+暴";
        }

        public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr) {
            Character other = battleManager.GetCharacter(attrTheOther.posID);
            if (other.HasBuff(BuffType.LessMpRecover) == true) {
                attrWhoHasBuff.aaData.critical = (fix64)100L;
            }
        }
    }
}
