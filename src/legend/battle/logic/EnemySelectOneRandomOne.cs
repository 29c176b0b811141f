/*
 * Hits a chosen enemy plus one random living, non-stoned character from that target's own six-slot
 * side. GetTargets finds the primary through GetAllTargetsThatCouldBeSelected and
 * GetTargetByOrderAILogic, then hands it to GetTargetsManually, which builds the result. A
 * player-chosen target goes through the same expansion.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    //这是所有角色通用的攻击选择类（AI逻辑
    public class EnemySelectOneRandomOne : Skill
    {
        public EnemySelectOneRandomOne() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemySelectOneRandomOne;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetId, int charID)
        {

            // targetId/6*6 gives the start of the target's own side, so a target at 8 scans 6–11.
            // The target goes first into l2, and its live neighbours go into li.
            List<int> l2 = new List<int>();
            //获取敌我双方所有可以被选中的list

            List<int> li = new List<int>();

            //返回所有可攻击的对象
            for (int i = targetId / 6 * 6; i < 6 + (targetId / 6) * 6; i++)
            {
                Character c = battleManager.GetCharacter(i);
                if (c.IsDeadOrStone())
                {
                    continue;
                }
                if (i == targetId)
                {
                    l2.Add(i);
                }
                else
                {
                    li.Add(i);
                }
            }

            // A dead or stoned target is left out, so the result holds only the random neighbour.
            // A lone live target yields one entry, and charID plays no part here.
            if (li.Count > 0)
            {
                int index = battleManager.GetRandomG().nextInt(0, li.Count);
                l2.Add(li[index]);
            }


            return l2;
        }

        //获取所有可攻击的目标（AI逻辑）
        //charID:char的position，需要由它找到玩家队伍
        public override List<int> GetTargets(int charID)
        {



            int target = -1;

            //获取敌我双方所有可以被选中的list
            List<int> allTargets = GetAllTargetsThatCouldBeSelected(charID);
            Character c1 = battleManager.GetCharacter(charID);
            if (allTargets.Count > 0)
            {
                //GetGameObject目标
                target = GetTargetByOrderAILogic(c1, allTargets);
            }

            // No candidates, or an AI pick of -1, gives null.
            if (target == -1)
            {
                return null;
            }

            allTargets = GetTargetsManually(target, charID);




            return allTargets;
        }
    }
}
