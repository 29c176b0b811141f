/*
 * Buff triggered by being hit. On each hit it runs the base creation handler and then grants the
 * holder an extra next move through the battle manager.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 恶魔之种，反击后再动一次
    /// </summary>
    public class B137WhenBeHitMoveAgain : Buff {
        public B137WhenBeHitMoveAgain() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.WhenBeHit;
            buffTip = "恶魔之种";
        }

        public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn) {
            base.DoWhenCreated(cr, ar, turn);
            battleManager.SetExtraNextMove(buffReceiver.PosID);
        }
    }
}
