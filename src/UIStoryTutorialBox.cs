using UnityEngine;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// The story box of the tutorials: a line's portraits and its text typed out; a tap while typing
/// shows the whole line, a tap after it asks for the next.
/// </summary>
public class UIStoryTutorialBox : UIStoryBoxBase
{
	[SerializeField]
	private Button m_BtnNext;

	public UnityEngine.Events.UnityAction onTapNext
	{
		set
		{
			m_BtnNext.onClick.AddListener(() =>
			{
				if (m_DialogAnim)
				{
					m_DialogAnim = false;
				}
				else
				{
					value();
				}
			});
		}
	}

	public void Show(TXTstory story)
	{
		DialogSetting(story);
		StartCoroutine(StartToShowDialog(LocalizationManager.GetInstance().GetString(story.text), story.fadeout));
	}
}
