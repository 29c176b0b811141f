using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's name.
/// </summary>
public class ComName : MonoBehaviour
{
	[SerializeField]
	Text m_TxtName;

	public void Set(CharacterData charData)
	{
		m_TxtName.text = charData.name;
	}
}
