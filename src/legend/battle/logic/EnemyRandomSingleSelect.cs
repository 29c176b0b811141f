/*
 * Picks one random living, non-stoned character from the whole opposing side of six slots. If the
 * caster's misLeadPos names a living character, that character becomes the only candidate.
 * GetTargets draws a single entry and returns null when nothing qualifies, and GetTargetsManually
 * ignores its target and repeats that draw. ReleaseSkill sets bFindTargetEveryTime before
 * delegating to the base.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace legend.battle.logic
{
    //随机敌方攻击前排或后排单体
    public class EnemyRandomSingleSelect : Skill
    {
        //构造
        public EnemyRandomSingleSelect() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemyRandomSingle;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetID, int charID)
        {
            // targetID is not used; the result is always the random draw of GetTargets.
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
                // Exactly one slot is taken from the pool.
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
            // charID/6 selects the caster's side, and the loop walks the other six slots; for
            // example, caster 4 scans 6–11 and caster 9 scans 0–5.
            Character c;
            //遍历角色列表
            for (int i = 6 - (charID / 6) * 6; i < 12 - (charID / 6) * 6; i++)
            {
                c = battleManager.GetCharacter(i);
                // Slots without a cAttribute are skipped before IsDeadOrStone is asked.
                if (c.cAttribute == null)
                {
                    continue;
                }
                if (c.IsDeadOrStone())
                {
                    continue;
                }
                l1.Add(i);
            }//end for
            // The override drops every other candidate. It checks only IsDead, so a stoned
            // misleader still qualifies.
            c = battleManager.GetCharacter(charID);
            //如果此对象是被被人引导（傲血）的状态
            if (c.misLeadPos != -1 && !battleManager.GetCharacter(c.misLeadPos).IsDead)
            {
                l1.Clear();
                l1.Add(c.misLeadPos);
            }
            return l1;
        }//end function


        public override void ReleaseSkill(Turn turn, Order o, ActionResult ar, legend.battle.logic.Character c1, System.Collections.Generic.List<legend.battle.logic.Character> c2List, int times)
        {
            // The flag is set before the base call so that it is in place when the base release
            // runs.
            this.bFindTargetEveryTime = true;
            base.ReleaseSkill(turn, o, ar, c1, c2List, times);
        }
    }
}
