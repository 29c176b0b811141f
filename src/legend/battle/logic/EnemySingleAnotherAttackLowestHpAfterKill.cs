/*
 * Only reports EnemySingleAnotherAttackLowestHPAfterKill as its choose type; all targeting comes
 * from the Skill base class.
 */
using UnityEngine;

namespace legend.battle.logic
{
    //选取一个敌方作为目标（AI逻辑），如果这人斩杀了，那么自动替换成HP最低的
    public class EnemySingleAnotherAttackLowestHpAfterKill : Skill
    {
        public EnemySingleAnotherAttackLowestHpAfterKill() : base()
        {

        }

        //type
        public override TargetChooseType GetTargetChooseType()
        {
            return TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill;
        }
    }
}
