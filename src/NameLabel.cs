/*
 * Shows a character's name on a world-space canvas floating above the character. SetData fills the
 * text, parents the label under the model's root bone and creates a marker child on the character.
 * Update then places the label each frame from that marker's x/z position and rotation and from
 * the bone's height.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NameLabel : MonoBehaviour {
	[SerializeField] private Text m_TxtName;

	private Transform m_CharObjStylePointTrans;
	private Transform m_ModelTrans;

	public void SetData(CharacterData characterData,Transform charObjTrans) {
		m_TxtName.text = characterData.name;
		Canvas canvas = transform.GetComponent<Canvas>();
		canvas.renderMode = RenderMode.WorldSpace;
		canvas.worldCamera = Camera.main;
		m_ModelTrans = charObjTrans.FindChild("Bip01");
		if(m_ModelTrans == null) {
			// If there is no direct child by that name, it looks one level deeper, under Ctr01.
			m_ModelTrans = charObjTrans.FindChild("Ctr01/Bip01");
		}
		transform.parent = m_ModelTrans;
		GameObject gameObject = new GameObject("CharObjStylePoint");
		m_CharObjStylePointTrans = gameObject.transform;
		m_CharObjStylePointTrans.parent = charObjTrans;
		m_CharObjStylePointTrans.localPosition = Vector3.zero;
		m_CharObjStylePointTrans.localEulerAngles = Vector3.zero;
	}
		
	void Update() {
		if(m_CharObjStylePointTrans != null) {
			// Height follows the bone, raised 3.5 units, so the label moves up and down with the
			// animation while staying over the character root.
			transform.position = new Vector3(m_CharObjStylePointTrans.position.x,m_ModelTrans.position.y,m_CharObjStylePointTrans.position.z) + Vector3.up * 3.5f;
			transform.rotation = m_CharObjStylePointTrans.rotation;
			transform.localScale = new Vector3(-0.015f,0.015f,1);
		}
	}
}
