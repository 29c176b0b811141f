/*
 * Marker buff with no trigger; it carries only a tip and changes no stats itself.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 误导
    /// </summary>
    public class B113MissLead : Buff {
        public B113MissLead() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "误导";
        }
    }
}
