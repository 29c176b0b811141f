/*
 * Instant follow-up hit. On creation the creator deals buffPercentValue percent of its simulated
 * damage with the current skill plus a flat buffRangeValue, using the skill's attribute type. The
 * result is stored in ar.SecondAttack rather than in the hit lists.
 */
using legend.game;

namespace legend.battle.logic {
    /// <summary>
    /// 二次攻击伤害
    /// </summary>
    public class B143SecondDamage : Buff {
        public B143SecondDamage() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "二段攻击";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);

            buffAttackAttributeType = (AttributeType)ar.skill.skillTable.attrribute;
            //满足条件，进行攻击
            int damage = MathHelper.Percentage(buffCreator.GetSimulateDamage(buffReceiver, ar.skill), buffPercentValue) + buffRangeValue;
            buffCreator.BuffAttack(buffReceiver, damage, ar, turn, buffAttackAttributeType);
            DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, damage, cr);
            dr.isDead = buffReceiver.IsDead;
            ar.SecondAttack = dr;
        }
    }
}
