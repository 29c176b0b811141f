/*
 * Holds a character type, its original element and a list of skills.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class CharacterMirroring
	{
		public CharacterType cType;
		public CharacterElement origElementType;
		public List<Skill> skillList = new List<Skill>();
	}
}
