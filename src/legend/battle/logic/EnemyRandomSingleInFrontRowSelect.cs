/*
 * Chooses one random target from the first three slots of the opposing side. When none of those is
 * alive and non-stoned, it falls back to that side's other three slots. GetTargets draws one entry
 * from GetAllTargetsThatCouldBeSelected, and GetTargetsManually ignores its target and repeats the
 * draw. ReleaseSkill turns on bFindTargetEveryTime before the base release.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    public class EnemyRandomSingleInFrontRowSelect : Skill
    {
        //构造
        public EnemyRandomSingleInFrontRowSelect() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemyRandomSingleInFrontRow;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetID, int charID)
        {
            // targetID is unused, so manual targeting gives the same random pick as the AI path.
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
                // A single index is drawn from the pool; an empty pool returns null instead.
                int m = rand.nextInt(0, l1.Count);
                l2.Add(l1[m]);
            }
            else
            {
                return null;
            }



            return l2;
        }

        //返回所有可攻击的对象
        public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            List<int> l1 = new List<int>();

            // A caster on slots 0–5 looks first at 6–8, and one on 6–11 looks first at 0–2.
            int k = charID < 6 ? 6 : 0;
            int i = 0;
            for (int j = k; j < k + 3; j++)
            {
                Character c = battleManager.GetCharacter(j);
                if (c.IsDeadOrStone())
                {
                    continue;
                }
                l1.Add(j);
                ++i;
            }

            // The fallback to 9–11 or 3–5 happens only when the first block added nothing, so both
            // blocks are never mixed.
            if (i == 0)
            {
                k = charID < 6 ? 9 : 3;

                for (int j = k; j < k + 3; j++)
                {
                    Character c = battleManager.GetCharacter(j);
                    if (!c.IsDeadOrStone())
                    {
                        l1.Add(j);
                    }
                }
            }




            return l1;
        }//end function

        public override void ReleaseSkill(Turn turn, Order o, ActionResult ar, legend.battle.logic.Character c1, System.Collections.Generic.List<legend.battle.logic.Character> c2List, int times)
        {
            // The flag is set before the base call so that the base release already sees it on.
            this.bFindTargetEveryTime = true;
            base.ReleaseSkill(turn, o, ar, c1, c2List, times);
        }
    }
}
