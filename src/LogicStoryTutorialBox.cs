using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.Events;
using static g.txt.TXTFactory;

/// <summary>
/// Tells the lines of a tutorial story one by one, with their portraits, a tap bringing the next;
/// after the last one it closes and onDialogOver runs.
/// </summary>
public class LogicStoryTutorialBox : LIBUnityUIObj<UIStoryTutorialBox>
{
	private readonly List<TXTstory> m_Stories;
	private int m_Index;

	public LogicStoryTutorialBox(List<TXTstory> stories, UnityAction onDialogOver)
	{
		m_Stories = stories;
		onObjDestroy = onDialogOver;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Story/UIStoryTutorialBox", string.Empty);
		UIScript.onTapNext = Next;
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
		UIScript.Show(m_Stories[m_Index]);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
