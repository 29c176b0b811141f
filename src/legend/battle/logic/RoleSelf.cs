/*
 * Targets only the caster itself, returning its own slot while it is alive and null once it is
 * dead.
 */
using UnityEngine;
using System.Collections.Generic;

namespace legend.battle.logic
{
    //选自己
    public class RoleSelf : Skill
    {
        public RoleSelf() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.Self;
        }

        //获取所有可攻击的目标（AI逻辑）
        //charID:char的position，需要由它找到玩家队伍
        public override List<int> GetTargets(int charID)
        {
            // A null from a dead caster passes straight through.
            return GetAllTargetsThatCouldBeSelected(charID);
        }

        //返回所有可攻击的对象
        public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
        {
            List<int> l1 = new List<int>();
            Character c = battleManager.GetCharacter(charID);

            // Only a dead caster is excluded; a stoned one still targets itself.
            if (c.IsDead)
            {
                return null;
            }
            l1.Add(charID);
            return l1;
        }//end function
    }
}
