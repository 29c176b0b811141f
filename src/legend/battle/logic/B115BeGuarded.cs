/*
 * Marker buff with no trigger and no stat effect; B114Guard looks it up by BuffType.BeGuarded and
 * removes it when the guard dies.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 被守护
    /// </summary>
    public class B115BeGuarded : Buff {
        public B115BeGuarded() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "被守护";
        }
    }
}
