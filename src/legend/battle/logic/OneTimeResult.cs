using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// One hit of a combo and the characters it reached.
	/// </summary>
	public class OneTimeResult
	{
		public int characterID;
		public SkillID skillID;
		public int time;
		public List<CharacterResult> chResultList = new List<CharacterResult>();

		public OneTimeResult(int charId, SkillID sID)
		{
			characterID = charId;
			skillID = sID;
		}
	}
}
