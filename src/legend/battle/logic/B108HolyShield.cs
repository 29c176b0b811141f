/*
 * Marker buff with no trigger and no attribute change; the only thing it sets is its tip text.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 圣盾
    /// </summary>
    public class B108HolyShield : Buff {
        public B108HolyShield() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "圣盾";
        }
    }
}
