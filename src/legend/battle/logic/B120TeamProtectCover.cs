/*
 * Instant buff that, on creation, asks the battle manager to spawn a big shield for the creator's
 * side. The shield is worth buffRangeValue percent of the creator's current Intelligent, and the
 * buff reports it as a BigShield result.
 */
namespace legend.battle.logic {
    public class B120TeamProtectCover : Buff {
        public B120TeamProtectCover() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.Instant;
            buffTip = "群护罩";
        }

        public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn) {
            // Integer division by 6 picks the side: positions 0 to 5 give 0, and 6 to 11 give 1.
            int texiaoID = buffCreator.PosID / 6;
            battleManager.CreateBigShield(texiaoID, buffCreator.cAttribute, MathHelper.Percentage(buffCreator.cAttribute.value[CharAttrType.Intelligent], buffRangeValue));
            DoBuffResult dr = CreateDoBuffResult(buffReceiver, buffReceiver, 0, cr);
            dr.buffResultType = BuffResultType.BigShield;
            ar.buffResultAfterAction.Add(dr);
        }
    }
}
