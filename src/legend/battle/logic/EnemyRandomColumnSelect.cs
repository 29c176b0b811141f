/*
 * Picks a random living, non-stoned enemy slot and pairs it with the slot three positions away on
 * the same side, giving a two-slot column strike. GetTargetsManually ignores the chosen target and
 * defers to GetTargets, which draws from GetAllTargetsThatCouldBeSelected. A living misLeadPos on
 * the caster overrides the whole candidate pool.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    public class EnemyRandomColumnSelect : Skill
    {
        public EnemyRandomColumnSelect() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemyRandomColumn;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetId, int charID)
        {
            // The passed targetId is not used, so manual and AI targeting give the same random
            // result.
            return GetTargets(charID);
        }

        //获取所有可攻击的目标（AI逻辑）
        //charID:char的position，需要由它找到玩家队伍
        public override List<int> GetTargets(int charID)
        {
            List<int> l1 = GetAllTargetsThatCouldBeSelected(charID);
            List<int> l2 = new List<int>();

            if (l1.Count > 0)
            {
                g.utils.GRandom rand = battleManager.GetRandomG();
                int m = rand.nextInt(0, l1.Count);
                l2.Add(l1[m]);

                int targetLayer = l1[m];
                // Slots 3–5 and 9–11 give an odd position/3 and pair downward, while 0–2 and 6–8
                // pair upward. For example, 10/3=3 is odd and gives 7, and 7/3=2 is even and gives
                // 10. The partner is added without an alive check.
                if (targetLayer / 3 % 2 == 1)
                {
                    Character c = battleManager.GetCharacter(targetLayer - 3);
                    l2.Add(targetLayer - 3);
                }
                else
                {
                    Character c = battleManager.GetCharacter(targetLayer + 3);
                    l2.Add(targetLayer + 3);
                }

            }
            else
            {
                // An empty pool yields null rather than an empty list.
                return null;
            }
            return l2;
        }

        //返回所有可攻击的对象
        public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            List<int> l1 = new List<int>();
            // charID/6 picks the caster's side of six slots, and the loop covers the other side: a
            // caster at 2 scans 6–11, and one at 8 scans 0–5.
            int i = 0;
            //遍历角色列表
            for (i = 6 - (charID / 6) * 6; i < 12 - (charID / 6) * 6; i++)
            {
                if (battleManager.GetCharacter(i).IsDeadOrStone())
                {
                    continue;
                }
                l1.Add(i);
            }
            Character c = battleManager.GetCharacter(charID);
            // Only IsDead is checked for the misleader, so a stoned one still becomes the sole
            // candidate.
            if (c.misLeadPos != -1 && !battleManager.GetCharacter(c.misLeadPos).IsDead)
            {
                l1.Clear();
                l1.Add(c.misLeadPos);
            }
            return l1;
        }//end function

    }
}
