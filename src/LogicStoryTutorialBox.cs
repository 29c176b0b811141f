using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.Events;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// Tells the lines of a tutorial story one by one, a tap bringing the next; after the last one it
/// closes and onDialogOver runs.
/// </summary>
public class LogicStoryTutorialBox : LIBUnityUIObj<BaseUGUI>
{
	private readonly List<TXTstory> m_Stories;
	private int m_Index;
	private Text m_Text;

	public LogicStoryTutorialBox(List<TXTstory> stories, UnityAction onDialogOver)
	{
		m_Stories = stories;
		onObjDestroy = onDialogOver;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Story/UIStoryTutorialBox", string.Empty);
		m_Text = UIScript.transform.Find("Text").GetComponent<Text>();
		UIScript.GetComponent<Button>().onClick.AddListener(Next);
		m_Index = -1;
		Next();
	}

	private void Next()
	{
		m_Index++;
		if (m_Index >= m_Stories.Count)
		{
			Finish();
			return;
		}
		m_Text.text = LocalizationManager.GetInstance().GetString(m_Stories[m_Index].text);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
