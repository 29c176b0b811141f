/*
 * Instant buff that hits the receiver for the higher of its own current Resistence or Defence,
 * using the action's skill attribute type. It writes the damage and the receiver's new state into
 * the existing CharacterResult instead of creating a separate buff result.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 受恒定伤害
    /// </summary>
    public class B131DamageByDefOrResistence : Buff {
        public B131DamageByDefOrResistence() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "立刻受到伤害";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);

            buffAttackAttributeType = (AttributeType)ar.skill.skillTable.attrribute;

            //满足条件，进行攻击
            if (buffReceiver.cAttribute.value[CharAttrType.Resistence] > buffReceiver.cAttribute.value[CharAttrType.Defence]) {
                resultValue = buffReceiver.cAttribute.value[CharAttrType.Resistence];
            } else {
                resultValue = buffReceiver.cAttribute.value[CharAttrType.Defence];
            }
            int damage = resultValue;
            // The damage is counted in cr.damage even when cr.breakBigShield is set and no
            // BuffAttack is made.
            cr.damage += damage;
            if (!cr.breakBigShield) {
                //受击者如果有大盾了，就吃大盾，暗盾，还是吃血.
                buffCreator.BuffAttack(buffReceiver, damage, ar, cr, turn, buffAttackAttributeType);
            }
            // Refreshes the result's death flag, HP and MP after the attack.
            cr.isDead = buffReceiver.IsDead;
            cr.hp = buffReceiver.cAttribute.HP;
            cr.mp = buffReceiver.cAttribute.MP;
        }
    }
}
