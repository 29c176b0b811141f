using Libra.Unity;
using UnityEngine;

/// <summary>
/// Plays the characters' voices, one at a time.
/// </summary>
public class CastManager
{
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

	/// <summary>
	/// A story line's voice, from the resource loader's Audio folder.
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
