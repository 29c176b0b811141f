using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the rule list: its title and its text.
/// </summary>
public class ComHelpContent : MonoBehaviour
{
	[SerializeField]
	private Text m_TxtTitle;
	[SerializeField]
	private Text m_TxtContent;

	public void Refresh(HelpContentData data)
	{
		m_TxtTitle.text = data.title;
		m_TxtContent.text = data.text;
	}
}
