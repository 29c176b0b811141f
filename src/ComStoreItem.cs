using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A store of the store list: its name and the level that opens it.
/// </summary>
public class ComStoreItem : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtName;
	[SerializeField]
	private Text m_TxtUnlockLevel;

	public StoreData storeData;

	public void SetData(StoreData sd)
	{
		storeData = sd;
		m_TxtName.text = sd.name;
		m_TxtUnlockLevel.text = GameData.GetInstance().playerLv < sd.unlockLevel ? "Lv." + sd.unlockLevel : string.Empty;
	}
}
