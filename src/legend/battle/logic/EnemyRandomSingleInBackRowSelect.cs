/*
 * Chooses one random target from a fixed three-slot block on the opposing side. If that block has
 * no living, non-stoned character, it falls back to the other three-slot block of that side.
 * GetTargets draws one entry from GetAllTargetsThatCouldBeSelected, and GetTargetsManually ignores
 * its target and does the same. ReleaseSkill turns on bFindTargetEveryTime before handing off to
 * the base class.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace legend.battle.logic
{
    //随机敌方攻击后排单体
    //如果后排都死了打前排单体
    public class EnemyRandomSingleInBackRowSelect : Skill
    {
        //构造
        public EnemyRandomSingleInBackRowSelect() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemyRandomSingleInBackRow;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetID, int charID)
        {
            // targetID is unused, so a player's choice does not change the randomly drawn target.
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
                // Exactly one index is drawn; an empty pool returns null below.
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
            // A caster on slots 0–5 looks first at 9–11, and one on 6–11 looks first at 3–5.
            int k = charID < 6 ? 9 : 3;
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

            // i counts the live entries of the first block. Only when it stays zero are slots 6–8
            // or 0–2 scanned, so the result never mixes both blocks.
            if (i == 0)
            {
                k = charID < 6 ? 6 : 0;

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
            // The flag is set before the base call so that it is already on when the base release
            // runs.
            this.bFindTargetEveryTime = true;
            base.ReleaseSkill(turn, o, ar, c1, c2List, times);
        }
    }
}
