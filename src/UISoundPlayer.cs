using UnityEngine;

/// <summary>
/// Plays its UI sound through the AudioManager.
/// </summary>
public class UISoundPlayer : MonoBehaviour
{
	public string soundPath;

	public void PlaySound()
	{
		AudioManager.GetInstance().PlaySound(soundPath);
	}
}
