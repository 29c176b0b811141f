/*
 * Base for story dialogue boxes. DialogSetting applies one script line: it plays the voice and
 * sound, then for the left, middle and right slots loads an avatar prefab named by role id,
 * reparents it and can fade it in; a role of 0 fades that slot out or destroys it.
 * StartToShowDialog is a typewriter coroutine that reveals text one character per m_DialogDelay,
 * steps over color tags whole, and keeps rich text closed mid-reveal. Clearing m_DialogAnim from
 * elsewhere ends the reveal and shows the full text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using g.txt;

public class UIStoryBoxBase : UIMenuBase {
	protected Image m_ImgAvatarL;
	protected Image m_ImgAvatarM;
	protected Image m_ImgAvatarR;
	[SerializeField]
	protected Transform m_ImgAvatarLParent;
	[SerializeField]
	protected Transform m_ImgAvatarMParent;
	[SerializeField]
	protected Transform m_ImgAvatarRParent;

	[Range(0, 10)]
	[SerializeField]
	private float m_DialogDelay = 0.1f;
	[SerializeField]
	protected Text m_TxtDialog;
	protected bool m_DialogAnim = false;

	[SerializeField]
	protected GameObject m_BtnSkip;

	protected void DialogSetting(TXTFactory.TXTstory currentText) {
		//对话语音设定
		if (currentText.npc_voice != string.Empty) {
			CastManager.GetInstance ().PlayStoryCast (currentText.npc_voice);
		}

		//对话音效设定
		if (currentText.sound_effect != string.Empty) {
			AudioManager.GetInstance().PlaySound("Audio/" + currentText.sound_effect);
		}

		//左侧头像
		if (currentText.l_role != 0) {
			Debug.Log("currentText.l_role" + currentText.l_role);
			string characterResName = currentText.l_role.ToString();
			//和谐版处理
			if (ConstantData.IS_HEXIE && ConstantData.HEXIE_STORYCHAR.Contains(currentText.l_role)) {
				characterResName = "hexie_" + characterResName;
			}
			// The old left avatar is destroyed only after the new prefab is confirmed, so a
			// missing prefab leaves the previous image in place.
			if (Util3D.PrefabExist("StoryCharacter2D/"+characterResName,string.Empty) == true)
			{
				if (m_ImgAvatarL != null) {
					DestroyImmediate(m_ImgAvatarL.gameObject);
				}
				GameObject go = Util3D.CreatePrefabGameObject("StoryCharacter2D/"+characterResName, string.Empty);
				if (go != null) {
					m_ImgAvatarL = go.GetComponent<Image>();
				}
				if (m_ImgAvatarL != null) {
					// SetParent keeps world position by default, which changes local values;
					// saving and restoring them keeps the prefab's authored offset, scale and
					// rotation relative to the slot parent.
					Vector3 localPositionRef = m_ImgAvatarL.transform.localPosition;
					Vector3 localScaleRef = m_ImgAvatarL.transform.localScale;
					Quaternion localRotationRef = m_ImgAvatarL.transform.localRotation;
					
					m_ImgAvatarL.transform.SetParent(m_ImgAvatarLParent);
					
					m_ImgAvatarL.rectTransform.anchoredPosition = localPositionRef;
					m_ImgAvatarL.transform.localScale = localScaleRef;
					m_ImgAvatarL.transform.localRotation = localRotationRef;
				}
			}
			//左侧升起
			if (currentText.fadein.Contains("l") && m_ImgAvatarL != null) {
				// Alpha is forced to 0 first so DOFade always runs a full 0.4 second fade to
				// opaque.
				m_ImgAvatarL.color = new Color(m_ImgAvatarL.color.r,
				                               m_ImgAvatarL.color.g,
				                               m_ImgAvatarL.color.b,
				                               0);
				m_ImgAvatarL.DOFade(1, 0.4f);
			}
		} 
		//左侧淡出
		else if (currentText.fadeout.Contains("l")) {
			m_ImgAvatarL.DOFade(0, 0.4f);
		}
		// 清空左侧头像
		else if (m_ImgAvatarL != null) {
			DestroyImmediate(m_ImgAvatarL.gameObject);
		}
		//中间头像
		if (currentText.m_role != 0) {
			// Unlike the side slots, the middle avatar is destroyed before loading, so if the
			// prefab fails the slot stays empty.
			if (m_ImgAvatarM != null) {
				DestroyImmediate(m_ImgAvatarM.gameObject);
			}
			string characterResName = currentText.m_role.ToString();
			//和谐版处理
			if (ConstantData.IS_HEXIE && ConstantData.HEXIE_STORYCHAR.Contains(currentText.m_role)) {
				characterResName = "hexie_" + characterResName;
			}
			GameObject go = Util3D.CreatePrefabGameObject("StoryCharacter2D/"+characterResName, string.Empty);
			if (go != null) {
				m_ImgAvatarM = go.GetComponent<Image>();
			}
			if (m_ImgAvatarM != null) {
				Vector3 localPositionRef = m_ImgAvatarM.transform.localPosition;
				Vector3 localScaleRef = m_ImgAvatarM.transform.localScale;
				Quaternion localRotationRef = m_ImgAvatarM.transform.localRotation;
				
				m_ImgAvatarM.transform.SetParent(m_ImgAvatarMParent);
				
				m_ImgAvatarM.rectTransform.anchoredPosition = localPositionRef;
				m_ImgAvatarM.transform.localScale = localScaleRef;
				m_ImgAvatarM.transform.localRotation = localRotationRef;
				if (currentText.face) {
					// A 180 degree yaw mirrors the middle avatar horizontally.
					m_ImgAvatarM.transform.localRotation = Quaternion.Euler(0, 180, 0);
				}
			}
			//中间升起
			if (currentText.fadein.Contains("m") && m_ImgAvatarM != null) {
				m_ImgAvatarM.color = new Color(m_ImgAvatarM.color.r,
				                               m_ImgAvatarM.color.g,
				                               m_ImgAvatarM.color.b,
				                               0);
				m_ImgAvatarM.DOFade(1, 0.4f);
			}
		}
		//中间淡出
		else if (currentText.fadeout.Contains("m")) {
			m_ImgAvatarM.DOFade(0, 0.4f);
		} 
		// 清空中间头像
		else if (m_ImgAvatarM != null) {
			DestroyImmediate(m_ImgAvatarM.gameObject);
		}
		//右侧头像
		if (currentText.r_role != 0) {
			Debug.Log("currentText.r_role" + currentText.r_role);
			string characterResName = currentText.r_role.ToString();
			//和谐版处理
			if (ConstantData.IS_HEXIE && ConstantData.HEXIE_STORYCHAR.Contains(currentText.r_role)) {
				characterResName = "hexie_" + characterResName;
			}
			if (Util3D.PrefabExist("StoryCharacter2D/"+characterResName,string.Empty) == true)
			{
				if (m_ImgAvatarR != null) {
					DestroyImmediate(m_ImgAvatarR.gameObject);
				}
				GameObject go = Util3D.CreatePrefabGameObject("StoryCharacter2D/"+characterResName, string.Empty);
				if (go != null) {
					m_ImgAvatarR = go.GetComponent<Image>();
				}
				if (m_ImgAvatarR != null) {
					Vector3 localPositionRef = m_ImgAvatarR.transform.localPosition;
					Vector3 localScaleRef = m_ImgAvatarR.transform.localScale;
					Quaternion localRotationRef = m_ImgAvatarR.transform.localRotation;
					
					m_ImgAvatarR.transform.SetParent(m_ImgAvatarRParent);
					
					m_ImgAvatarR.rectTransform.anchoredPosition = localPositionRef;
					m_ImgAvatarR.transform.localScale = localScaleRef;
					m_ImgAvatarR.transform.localRotation = localRotationRef;
				}
			}
			//右侧升起
			if (currentText.fadein.Contains("r") && m_ImgAvatarR != null) {
				m_ImgAvatarR.color = new Color(m_ImgAvatarR.color.r,
				                               m_ImgAvatarR.color.g,
				                               m_ImgAvatarR.color.b,
				                               0);
				m_ImgAvatarR.DOFade(1, 0.4f);
			}
		}
		//右侧淡出
		else if (currentText.fadeout.Contains("r")) {
			m_ImgAvatarR.DOFade(0, 0.4f);
		} 
		// 清空右侧头像
		else if (m_ImgAvatarR != null) {
			DestroyImmediate(m_ImgAvatarR.gameObject);
		}

	}

	protected IEnumerator StartToShowDialog(string dialogStr, string fadeOut) {
		Debug.Log ("dialogStr " + dialogStr);
		m_DialogAnim = true;
		int currentLen = 0;
		int len = dialogStr.Length;

		string colorStart = "<color=#";
		string colorEnd = "</color>";

		bool colorOn = false;

		while (currentLen < len && m_DialogAnim) {
			if (currentLen + colorStart.Length <= len 
			    && dialogStr.Substring(currentLen, colorStart.Length).Equals(colorStart)) {
				colorOn = true;
				// Jumps past the whole opening tag, e.g. "<color=#ff0000>" adds 15, so tags never
				// show half-typed.
				currentLen += (dialogStr.Substring(currentLen).IndexOf('>') + 1);
			} else if (currentLen + colorEnd.Length <= len 
			           && dialogStr.Substring(currentLen, colorEnd.Length).Equals(colorEnd)) {
				colorOn = false;
				currentLen += colorEnd.Length;
			}
			if (colorOn) {
				// Appending the closing tag keeps the partial string valid rich text while inside
				// a colored run.
				m_TxtDialog.text = dialogStr.Substring(0, currentLen) + colorEnd;
			} else {
				m_TxtDialog.text = dialogStr.Substring(0, currentLen);
			}
			currentLen++;
			yield return new WaitForSeconds(m_DialogDelay);
		}
		// Also reached when m_DialogAnim is cleared early, so the full text always appears at the
		// end.
		m_TxtDialog.text = dialogStr;
		m_DialogAnim = false;
	}
}
