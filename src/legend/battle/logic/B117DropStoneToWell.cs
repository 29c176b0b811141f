/*
 * Attacker-side damage bonus. While the holder attacks, it gains extra damage for each debuff or
 * abnormal buff on the target, scaled by the simulated damage of the holder's slot-0 skill.
 */
namespace legend.battle.logic {
    /// <summary>
    /// 落井下石
    /// </summary>
    public class B117DropStoneToWell : Buff {
        public B117DropStoneToWell() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "落井下石";
        }

        public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr) {
            Character tar = battleManager.GetCharacter(attrTheOther.posID);
            Character myself = battleManager.GetCharacter(attrWhoHasBuff.posID);
            int num = tar.GetCountOfDebuffAndAbnormalBuff();
            if (num > 0) {
                // Example: a slot-0 simulated damage of 120 against a target with 3 debuffs adds
                // 360 to aaData.damage.
                int per = myself.GetSimulateDamage(tar, myself.GetSkillBySlot(0, myself.isMirroring));
                attrWhoHasBuff.aaData.damage += (fix64)(per * num);
                // doAR remembers the last action already announced, so the simple buff result is
                // sent once per ActionResult even if this runs for several hits.
                if (doAR != ar) {
                    doAR = ar;
                    CreateAndSendSimpleDoBuffResult(ar, null, cr);
                }
            }
        }
    }
}
