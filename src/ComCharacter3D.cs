using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// A character's 3D model slot in a scene, or its 2D portrait.
/// </summary>
public class ComCharacter3D : MonoBehaviour
{
	private GameObject m_3D;

	/// <summary>
	/// The portrait "Character2D/{id}" as the image under spriteParent.
	/// </summary>
	public void Set2D(CharacterData charData, Transform spriteParent)
	{
		Image img = spriteParent.GetComponent<Image>() ?? spriteParent.gameObject.AddComponent<Image>();
		Libra.Unity.UI.PNGs.SetImage(img, "Character2D/" + charData.characterId);
	}

	/// <summary>
	/// The model "Character3D/{id}" under this slot, with its animator.
	/// </summary>
	public void Set3D(CharacterData charData, bool playIdle)
	{
		m_3D = Util3D.CreatePrefabGameObject("Character3D/" + charData.characterId, string.Empty);
		m_3D.transform.SetParent(transform, false);
		Animator animator = m_3D.GetComponent<Animator>() ?? m_3D.AddComponent<Animator>();
		if (playIdle)
		{
			animator.Play("idle01");
		}
	}

	public GameObject Get3D()
	{
		return m_3D;
	}

	public void Destroy3D()
	{
		if (m_3D != null)
		{
			Destroy(m_3D);
			m_3D = null;
		}
	}
	/// <summary>
	/// Shows the character turned rotationY degrees about the vertical axis.
	/// </summary>
	public void Set3D(CharacterData charData, float rotationY, bool playIdle, string animation, bool mirror, UnityAction onLoaded)
	{
		transform.localRotation = Quaternion.Euler(0f, rotationY, 0f);
	}
}
