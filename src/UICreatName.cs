using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The naming screen's view: the name field and the enter button; tapping enter with no name
/// shows the hint.
/// </summary>
public class UICreatName : MonoBehaviour
{
	[SerializeField]
	private InputField m_InputName;
	[SerializeField]
	private Button m_BtnEnterGame;
	[SerializeField]
	private Text m_TxtHint;

	public UnityAction onTapEnterGame
	{
		set { m_BtnEnterGame.onClick.AddListener(value); }
	}

	public string nameInputed
	{
		get { return m_InputName.text.Trim(); }
	}

	void Awake()
	{
		m_BtnEnterGame.onClick.AddListener(delegate
		{
			m_TxtHint.text = string.IsNullOrEmpty(nameInputed) ? LocalizationManager.GetInstance().GetString("${UI_LOGIN_60}") : string.Empty;
		});
	}
}
