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

	private const string k_MusicVolumeKey = "music_volume";
	private const string k_SoundVolumeKey = "sound_volume";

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
			s_Instance.m_Music.volume = PlayerPrefs.GetFloat(k_MusicVolumeKey, 1f);
			s_Instance.m_Sound.volume = PlayerPrefs.GetFloat(k_SoundVolumeKey, 1f);
		}
		return s_Instance;
	}

	/// <summary>
	/// The volumes (0 to 1) of the music and of the sounds, kept on the device.
	/// </summary>
	public float musicVolume
	{
		get { return m_Music.volume; }
		set
		{
			m_Music.volume = value;
			PlayerPrefs.SetFloat(k_MusicVolumeKey, value);
		}
	}

	public float soundVolume
	{
		get { return m_Sound.volume; }
		set
		{
			m_Sound.volume = value;
			PlayerPrefs.SetFloat(k_SoundVolumeKey, value);
		}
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

	/// <summary>
	/// A sound that repeats until StopSound is called with its name.
	/// </summary>
	public void PlaySoundLoop(string path)
	{
		AudioClip clip = ResourcesLoad.LoadAssetWithoutInstance<AudioClip>(path);
		if (clip == null)
		{
			return;
		}
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
	}

	public void StopSound(string name)
	{
		foreach (AudioSource source in GetComponents<AudioSource>())
		{
			if (source != m_Music && source != m_Sound && source.clip != null && source.clip.name == name)
			{
				source.Stop();
				Destroy(source);
			}
		}
	}

	public void StopMusic()
	{
		m_Music.Stop();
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
