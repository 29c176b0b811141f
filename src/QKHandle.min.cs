using UnityEngine;

/// <summary>
/// The object the QuickSDK answers to (minimal, until QKHandle.cs comes into the build with the
/// SDK and the login helper): created once and kept across scenes.
/// </summary>
public class QKHandle : MonoBehaviour
{
	public const string OBJ_NAME = "QKHandle";
	private static QKHandle mInstance = null;

	public static QKHandle GetInstance()
	{
		if (mInstance == null)
		{
			GameObject go = GameObject.Find(OBJ_NAME);
			if (go == null)
			{
				go = new GameObject(OBJ_NAME);
			}
			mInstance = go.GetComponent<QKHandle>();
			if (mInstance == null)
			{
				mInstance = go.AddComponent<QKHandle>();
			}
			DontDestroyOnLoad(go);
		}
		return mInstance;
	}
}
