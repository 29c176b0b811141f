using UnityEngine;

/// <summary>
/// The Android activity the game runs in, reached through Java.
/// </summary>
public class CurrentActivity
{
	private static CurrentActivity s_Instance;

	private readonly AndroidJavaObject m_JavaObject = new AndroidJavaObject("com.unity3d.player.UnityPlayer");

	public static CurrentActivity getInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new CurrentActivity();
		}
		return s_Instance;
	}

	public AndroidJavaObject JavaObject
	{
		get { return m_JavaObject; }
	}
}
