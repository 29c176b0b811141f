/*
 * Instant buff that gives all of the creator's MP to the receiver. It then swaps the receiver's HP
 * and MP ratios, so the new HP fraction equals the old MP fraction and the new MP fraction equals
 * the old HP fraction.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 共享魔法，反转生命魔法
    /// </summary>
    public class B121ShareMPAndInverseHisHPMP : Buff {
        public B121ShareMPAndInverseHisHPMP() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "法增换血";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            int cMP = buffCreator.cAttribute.MP;    //自身魔力
            // cMP is read first because this call empties the creator's MP; its return value
            // origMP is what both results report.
            int origMP = buffCreator.ConsumeMP(buffCreator.cAttribute.MP);      //自身魔力归零
            buffReceiver.RecoverMP(cMP);

            // Both ratios are taken after the MP transfer and before either value is written, so
            // the swap uses the boosted MP. Example: HP 300/1000 and MP 80/100 become HP 800 and
            // MP 30.
            fix64 myhpPercent = (fix64)buffReceiver.cAttribute.HP / (fix64)buffReceiver.cAttribute.value[CharAttrType.MaxHP];
            fix64 mampPercent = (fix64)buffReceiver.cAttribute.MP / (fix64)buffReceiver.cAttribute.value[CharAttrType.MaxMP];
            buffReceiver.cAttribute.HP = (int)((fix64)buffReceiver.cAttribute.value[CharAttrType.MaxHP] * mampPercent);
            buffReceiver.cAttribute.MP = (int)((fix64)buffReceiver.cAttribute.value[CharAttrType.MaxMP] * myhpPercent);

            DoBuffResult dr = CreateDoBuffResult(buffCreator, buffCreator, origMP, cr);
            ar.buffResultAfterAction.Add(dr);
            DoBuffResult dr1 = CreateDoBuffResult(buffReceiver, buffReceiver, origMP, cr);
            ar.buffResultAfterAction.Add(dr1);
        }
    }
}
