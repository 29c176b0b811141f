/*
 * Gives each model camera its own screen-sized render texture with a 24-bit depth buffer and shows
 * that texture in the RawImage at the same index. The two arrays are paired by position, so the
 * image list must be at least as long as the camera list. The textures are destroyed along with
 * this component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RenderTextureListHelper : MonoBehaviour {
	public Camera[] m_ModelCameraList;
	public RawImage[] m_ModelRawImageList;
	RenderTexture[] m_RenderTexture;

	#region 常量

	public static int StandardWidth {
		get {
			return Screen.width;
		}
	}

	public static int StandardHeight {
		get {
			return Screen.height;
		}
	}
	#endregion
	
	#region MonoBehaviour

	void Awake() {
		int renderTextureWidth = StandardWidth;
		int renderTextureHeight = StandardHeight;

		m_RenderTexture = new RenderTexture[m_ModelCameraList.Length];

		for(int i = 0;i < m_ModelCameraList.Length;i++) {
			m_RenderTexture[i] = new RenderTexture(
				renderTextureWidth,
				renderTextureHeight, 24,
				RenderTextureFormat.ARGB32
			);
			m_ModelCameraList[i].targetTexture = m_RenderTexture[i];
			m_ModelRawImageList[i].texture = m_RenderTexture[i];
		}
	}
	
	void OnDestroy() {
		for(int i = 0;i < m_ModelCameraList.Length;i++) {
			UnityEngine.Object.Destroy(m_RenderTexture[i]);
		}
	}
	#endregion
}
