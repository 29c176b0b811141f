using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// Plays the heroes' voice lines: the voice table names the line of a hero for each event.
/// </summary>
public class CastManager
{
	public enum BattleCastEvent
	{
		EDU_show_profile = 1
	}

	private static CastManager s_Instance;

	public static CastManager GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new CastManager();
		}
		return s_Instance;
	}

	public void PlayCharacterEDUCast(int charId)
	{
		TXTvoice voice = SkillVoiceReader.GetInstance().GetTable(charId, (int)BattleCastEvent.EDU_show_profile);
		if (voice != null)
		{
			AudioManager.GetInstance().PlaySound("Audio/Voice/" + voice.voice);
		}
	}
}
