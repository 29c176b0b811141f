/*
 * Healer-side buff. After its holder heals someone, it adds a second heal of buffRangeValue
 * percent of that heal's dataBase, aimed at the living character on the creator's team with the
 * lowest current HP, and reports the extra heal.
 */
using System.Collections.Generic;

namespace legend.battle.logic {
    /// <summary>
    /// 带恶魔之书回复低血友方,B
    /// </summary>
    public class B138HealEnemy50Percent : Buff {
        public B138HealEnemy50Percent() {
        }

        public override void SetTriggerType() {
            triggerType = BuffTriggerType.NoTrigger;
            buffTip = "恶魔之书";
        }

        public override void DoAfterHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn) {
            int damage = MathHelper.Percentage(healStruct.dataBase, buffRangeValue);
            List<Character> chr = battleManager.GetCharacterList();
            Character ch = null;
            using (var iterator = chr.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    Character tempch = iterator.Current;
                    // Keeps the first living teammate and switches only on strictly lower HP, so
                    // ties go to the earliest in the list.
                    if (!tempch.IsDead && tempch.IsSameTeam(buffCreator)) {
                        if (ch == null) {
                            ch = tempch;
                        }
                        else if (ch.cAttribute.HP > tempch.cAttribute.HP) {
                            ch = tempch;
                        }
                        // buffReceiver is reassigned to the current pick, so after the loop it
                        // points at the lowest-HP teammate; if no teammate is alive, it keeps its
                        // previous value.
                        buffReceiver = ch;
                    }
                }
            }

            // Heal's return value replaces the planned amount in the report.
            damage = buffCreator.Heal(buffReceiver, damage, ar, cr, turn);
            DoBuffResult dr = CreateDoBuffResult(buffCreator, buffReceiver, damage, cr);
            dr.buff.buffTipApp = "+" + damage;
            ar.buffResultAfterHitList.Add(dr);
        }
    }
}
