using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One main character group to choose; a locked one is greyed.
/// </summary>
public class ComMainCharacterChooseItem : MonoBehaviour
{
	public int characterGroupId;

	[SerializeField]
	private GameObject m_Lock;

	public void SetLock(bool isLock)
	{
		m_Lock.SetActive(isLock);
	}
}
