/*
 * Shield buff with no trigger; it only holds shieldHP, a public field this class never reads or
 * writes itself.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 暗盾
    /// </summary>
    public class B116DarkShield : Buff {
        public int shieldHP;

        public B116DarkShield() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "暗盾";
        }
    }
}
