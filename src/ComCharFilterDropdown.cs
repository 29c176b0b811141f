using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero type picker of a hero list: the caption shows the chosen type, and one button a type
/// (Option0 = all) changes the filter and redraws the list.
/// </summary>
public class ComCharFilterDropdown : MonoBehaviour
{
	[SerializeField]
	Text m_Caption;

	public void Init(CharFilter filter, Action onChanged)
	{
		for (int i = 0; i < CharFilter.Types.Length; i++)
		{
			int type = CharFilter.Types[i];
			string label = Label(type);
			ComCharSortDropdown.AddOption(transform, i, label, () =>
			{
				filter.type = type;
				m_Caption.text = label;
				onChanged();
			});
		}
		m_Caption.text = Label(filter.type);
	}

	private static string Label(int type)
	{
		return LocalizationManager.GetInstance().GetString("${UI_CHA_TYPE_" + type + "}");
	}
}
