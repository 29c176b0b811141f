using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map's notice of a chapter or a hard level newly open; closed (and gone) by its button.
/// </summary>
public class UIUnlockLevelDialog : MonoBehaviour
{
	[SerializeField]
	private Text m_Message;
	[SerializeField]
	private Button m_BtnClose;

	public void SetData(int id, UIUnlockLevelDialogType type)
	{
		string name = type == UIUnlockLevelDialogType.UnlockChapter ? ChapterReader.GetInstance().GetTable(id).name : LevelReader.GetInstance().GetTable(id).name;
		m_Message.text = LocalizationManager.GetInstance().GetString(type == UIUnlockLevelDialogType.UnlockChapter ? "${UI_MAP_NEW_CHAPTER}" : "${UI_MAP_NEW_HARD}", LocalizationManager.GetInstance().GetString(name));
		m_BtnClose.onClick.AddListener(() => UIRootPlayerScript.PlayCloseUI(gameObject));
	}
}
