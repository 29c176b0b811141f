/*
 * Picks up to three distinct random targets among the living, non-stoned characters on the
 * opposing six slots, with no misLeadPos override. GetTargetsManually ignores its target and
 * reuses the same random draw.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    //这是所有角色通用的攻击选择类（AI逻辑）

    public class EnemyRandomThree : Skill
    {
        public EnemyRandomThree() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemyRandomThree;
        }

        //手动指定技能目标（可攻击的目标列表）
        public override List<int> GetTargetsManually(int targetID, int charID)
        {
            return GetTargets(charID);
        }

        //获取所有可攻击的目标（AI逻辑）
        //charID:char的position，需要由它找到玩家队伍
        public override List<int> GetTargets(int charID)
        {
            List<int> l1 = GetAllTargetsThatCouldBeSelected(charID);
            List<int> l2 = new List<int>();

            // Each pass draws from the remaining pool and removes the pick, so no slot repeats.
            // With two candidates the result holds two, and with none it is an empty list, not
            // null.
            for (int i = 0; i < 3; i++)
            {
                if (l1.Count > 0)
                {
                    g.utils.GRandom rand = battleManager.GetRandomG();
                    int m = rand.nextInt(0, l1.Count);
                    l2.Add(l1[m]);
                    l1.Remove(l1[m]);
                }
            }
            return l2;
        }

        //返回所有可攻击的对象
        public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            // The loop scans the side opposite the caster: charID 3 scans 6–11, and charID 7 scans
            // 0–5.
            List<int> l1 = new List<int>();
            //遍历角色列表
            for (int i = 6 - (charID / 6) * 6; i < 12 - (charID / 6) * 6; i++)
            {
                Character c = battleManager.GetCharacter(i);
                if (c.IsDeadOrStone())
                {
                    continue;
                }
                l1.Add(i);
            }
            return l1;
        }//end function
    }
}
