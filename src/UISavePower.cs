/*
 * Lets the player switch the frame rate between 60 and 30 with a pair of buttons, storing the
 * choice in savepower.txt under persistentDataPath.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UISavePower : MonoBehaviour
{
	#region 内部属性
	[SerializeField]
	private Button m_BtnEnableSavePower;

	[SerializeField]
	private Button m_BtnDisableSavePower;
    #endregion

    #region 对外方法

    public void Refresh(int pushSetting)
	{
		// Refresh reads only Application.targetFrameRate; if it is neither 60 nor 30, both buttons
		// stay hidden.
		m_BtnDisableSavePower.gameObject.SetActive(Application.targetFrameRate == 60);
		m_BtnEnableSavePower.gameObject.SetActive(Application.targetFrameRate == 30);
	}

	#endregion

	#region 内部方法

	private void Awake()
	{
		m_BtnEnableSavePower.onClick.AddListener(() => 
			{
				Application.targetFrameRate = 60;
	            // The file is deleted and then rewritten with "0" for 60 fps or "1" for 30 fps,
	            // after which the visible button swaps.
	            BattleAutoTestUI.DeleteLocalTxt(Application.persistentDataPath, "/savepower.txt");
	            BattleAutoTestUI.SaveToLocalTxt(Application.persistentDataPath, "/savepower.txt", "0");
				m_BtnEnableSavePower.gameObject.SetActive(false);
				m_BtnDisableSavePower.gameObject.SetActive(true);
			});

		m_BtnDisableSavePower.onClick.AddListener(() => 
			{
				Application.targetFrameRate = 30;
	            BattleAutoTestUI.DeleteLocalTxt(Application.persistentDataPath, "/savepower.txt");
	            BattleAutoTestUI.SaveToLocalTxt(Application.persistentDataPath, "/savepower.txt", "1");
				m_BtnEnableSavePower.gameObject.SetActive(true);
				m_BtnDisableSavePower.gameObject.SetActive(false);
			});
	}


	#endregion
}
