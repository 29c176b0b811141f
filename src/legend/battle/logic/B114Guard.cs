/*
 * Guard buff built on P1020Guard. It keeps the base trigger setup but forces rate to 100. When its
 * holder is killed, it removes the B115BeGuarded buff from skillTarget if that target is still
 * alive.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 守护
    /// </summary>
    public class B114Guard : P1020Guard {
        public B114Guard() {
        }

        public override void SetTriggerType() {
            // Runs first so that the rate and tip set below override the base values.
            base.SetTriggerType();
            rate = 100;
            buffTip = "守护";
        }

        public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn) {
            if (skillTarget != null && !skillTarget.IsDead) {
                B115BeGuarded bg = skillTarget.GetBuff(BuffType.BeGuarded) as B115BeGuarded;
                if (bg != null) {
                    skillTarget.RemoveBuff(bg, ar, cr, turn);
                }
            }
        }
    }
}
