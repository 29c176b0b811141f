/*
 * Adds nothing to Skill beyond a constructor that calls the base.
 */
using UnityEngine;

namespace legend.battle.logic {
	/**
	 * 带角色指向地攻击
	 * 这是所有角色通用的攻击选择类
	 */
	public class EnemySingleSelect : Skill {

		public EnemySingleSelect():base ()
		{

		}


	
	}
}
