/*
 * Instant buff where the creator damages the receiver by buffRangeValue percent of the creator's
 * own MaxHP. The creator then heals itself for buffPercentValue percent of the damage actually
 * dealt.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 用生命换生命，生命越少，回复越多
    /// </summary>
    public class B123HpDamageAndDrainHp : Buff {
        public B123HpDamageAndDrainHp() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "血伤回复";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            int dmage = MathHelper.Percentage(buffCreator.cAttribute.value[CharAttrType.MaxHP], buffRangeValue);
            // BuffAttack's return value, not dmage, feeds both the damage result and the heal, so
            // if it returns less than planned, the heal shrinks too.
            int re = buffCreator.BuffAttack(buffReceiver, dmage, ar, turn, AttributeType.Buff);
            DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, re, cr);
            dr.buff.buffTipApp = "-" + re;
            dr.isDead = buffReceiver.IsDead;
            dr.isImmediatelyDamage = true;
            ar.buffResultAfterHitList.Add(dr);

            // Example: MaxHP 2000 at 10 plans 200 damage; if 150 lands and buffPercentValue is 50,
            // the creator heals 75.
            int recoverhp = MathHelper.Percentage(re, buffPercentValue);
            int recoreresult = buffCreator.Heal(buffCreator, recoverhp, ar, cr, turn);
            DoBuffResult dr1 = CreateDoBuffResult(buffCreator, buffCreator, recoreresult, cr);
            dr1.buff.buffTipApp = "+" + recoreresult;
            ar.buffResultAfterHitList.Add(dr1);
        }
    }
}
