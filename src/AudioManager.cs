using Libra.Unity;
using UnityEngine;

/// <summary>
/// Plays the background music (one looping track) and one-shot sounds, on an object kept across scenes.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private static AudioManager s_Instance;

	private AudioSource m_Music;
	private AudioSource m_Sound;

	public static AudioManager GetInstance()
	{
		if (s_Instance == null)
		{
			GameObject go = new GameObject("AudioManager");
			DontDestroyOnLoad(go);
			s_Instance = go.AddComponent<AudioManager>();
			s_Instance.m_Music = go.AddComponent<AudioSource>();
			s_Instance.m_Music.loop = true;
			s_Instance.m_Sound = go.AddComponent<AudioSource>();
		}
		return s_Instance;
	}

	public AudioClip currentMusic
	{
		get { return m_Music.isPlaying ? m_Music.clip : null; }
	}

	/// <summary>
	/// From the resource loader (the downloaded bundles).
	/// </summary>
	public void PlayMusic(string path)
	{
		StartMusic(ResourcesLoad.LoadAssetWithoutInstance<AudioClip>(path));
	}

	/// <summary>
	/// From the resources shipped with the program, for the title before any download.
	/// </summary>
	public void PlayMusicFromResourcesLoad(string path)
	{
		StartMusic(Resources.Load<AudioClip>(path));
	}

	/// <summary>
	/// A one-shot sound from the resource loader.
	/// </summary>
	public void PlaySound(string path)
	{
		PlayOneShot(ResourcesLoad.LoadAssetWithoutInstance<AudioClip>(path));
	}

	/// <summary>
	/// A voice line from the resource loader, over the music.
	/// </summary>
	public void PlayVoice(string path)
	{
		PlayOneShot(ResourcesLoad.LoadAssetWithoutInstance<AudioClip>(path));
	}

	public void PlaySoundFromResourcesLoad(string path)
	{
		PlayOneShot(Resources.Load<AudioClip>(path));
	}

	private void PlayOneShot(AudioClip clip)
	{
		if (clip != null)
		{
			m_Sound.PlayOneShot(clip);
		}
	}

	private void StartMusic(AudioClip clip)
	{
		if (clip == m_Music.clip && m_Music.isPlaying)
		{
			return;
		}
		m_Music.Stop();
		m_Music.clip = clip;
		m_Music.Play();
	}
}
