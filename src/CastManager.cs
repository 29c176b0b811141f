using legend.battle.logic;
using Libra.Unity;
using UnityEngine;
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

	private AudioSource m_Voice;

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

	/// <summary>
	/// A story line's voice, from the resource loader's Audio folder; a new line stops the last.
	/// </summary>
	public void PlayStoryCast(string voice)
	{
		AudioClip clip = ResourcesLoad.LoadAssetWithoutInstance<AudioClip>("Audio/" + voice);
		if (m_Voice == null)
		{
			m_Voice = AudioManager.GetInstance().gameObject.AddComponent<AudioSource>();
		}
		m_Voice.Stop();
		m_Voice.clip = clip;
		m_Voice.Play();
	}
}
