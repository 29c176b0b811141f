/*
 * Targets the single living ally with the lowest HP on the caster's own side of six slots.
 * GetAllTargetsThatCouldBeSelected returns that one slot or an empty list. GetTargets wraps the
 * slot in a new list, or returns null when no ally is left.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    //选自已HP最低
    public class LowestHpAllySelect : Skill
    {
        //构造
        public LowestHpAllySelect() : base()
        {

        }

        //action icon spriteName
        public override string GetSpriteName()
        {
            return "alliance_tech_1";
        }
        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.TheLowestHPAlly;
        }

        //获取所有可攻击的目标（AI逻辑）
        //charID:char的position，需要由它找到玩家队伍
        public override List<int> GetTargets(int charID)
        {
            int target = -1;

            List<int> allTargets = GetAllTargetsThatCouldBeSelected(charID);
            if (allTargets.Count > 0)
            {
                // The pool holds at most one entry, so the first one is the chosen ally.
                target = allTargets[0];
            }

            if (target == -1)
            {
                return null;
            }

            List<int> alltar = new List<int>();
            alltar.Add(target);
            return alltar;
        }

        //返回所有可攻击的对象
        public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            List<int> l1 = new List<int>();

            // Starting at int.MaxValue lets the first live ally win the first comparison.
            int hp = int.MaxValue;
            // deadId holds the slot with the lowest HP seen so far, and stays -1 while no live
            // ally has been found.
            int deadId = -1;
            //遍历本方角色列表
            for (int i = charID / 6 * 6; i < 6 + (charID / 6) * 6; i++)
            {
                // Only IsDead is skipped, so a stoned ally can still be picked. The strict
                // less-than keeps the earlier slot on ties: HPs 50, 30, 30 at slots 0–2 give slot
                // 1.
                if (battleManager.GetCharacter(i).IsDead)
                {
                    continue;
                }
                //取得最小的血量
                if (battleManager.GetCharacter(i).cAttribute.HP < hp)
                {
                    hp = battleManager.GetCharacter(i).cAttribute.HP;
                    deadId = i;
                }
            }

            if (deadId != -1)
            {
                l1.Add(deadId);
            }
            return l1;
        }//end function
    }
}
