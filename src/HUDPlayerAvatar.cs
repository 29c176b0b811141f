/*
 * Shows the player's level, nickname and experience from GameData, filling them once in Start;
 * Update is empty, so later changes appear only when Refresh is called again.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra;

// 城镇界面顶部的状态栏
public class HUDPlayerAvatar : MonoBehaviour 
{
	// ------------------------- serialize fields -------------------------
	[SerializeField] private Button m_BtnSystem;
	[SerializeField] private Text m_TxtLv;
	[SerializeField] private Text m_TxtNickName;
	[SerializeField] private Text m_TxtExp;
	[SerializeField] private Text m_TxtMaxExp;
	// -------------------------- properties ------------------------------
	public UnityEngine.Events.UnityAction onTapSystem 	
	{ 
		// Each assignment adds another listener to the system button.
		set{ m_BtnSystem.onClick.AddListener( value );} 
	}
	private void Start()
	{
		Refresh();
	}

	public void Refresh()
	{
		GameData gameData = GameData.GetInstance();
		m_TxtLv.text = string.Empty + gameData.playerLv;
		m_TxtNickName.text = string.Empty + gameData.playerName;
		m_TxtExp.text = string.Empty + gameData.playerExp;
		m_TxtMaxExp.text = "/" + gameData.playerMaxExp;
	}

	private void Update()
	{
	
	}
}
