using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A character's 3D model slot in a scene.
/// </summary>
public class ComCharacter3D : MonoBehaviour
{
	private CharacterData m_CharData;

	/// <summary>
	/// Shows the character turned rotationY degrees about the vertical axis.
	/// </summary>
	public void Set3D(CharacterData charData, float rotationY, bool playIdle, string animation, bool mirror, UnityAction onLoaded)
	{
		m_CharData = charData;
		transform.localRotation = Quaternion.Euler(0f, rotationY, 0f);
	}
}
