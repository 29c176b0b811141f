using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The sort key picker of a hero list: the caption shows the chosen key, and one button a key
/// changes the sort and redraws the list.
/// </summary>
public class ComCharSortDropdown : MonoBehaviour
{
	[SerializeField]
	Text m_Caption;

	public void Init(CharSort sort, Action onChanged)
	{
		foreach (CharSort.SortType t in Enum.GetValues(typeof(CharSort.SortType)))
		{
			CharSort.SortType sortType = t;
			string label = Label(sortType);
			AddOption(transform, (int)sortType, label, () =>
			{
				sort.sortType = sortType;
				m_Caption.text = label;
				onChanged();
			});
		}
		m_Caption.text = Label(sort.sortType);
	}

	private static string Label(CharSort.SortType sortType)
	{
		return LocalizationManager.GetInstance().GetString("${UI_CHA_SORT_" + sortType + "}");
	}

	/// <summary>
	/// The option button "Option" + index under parent, with its label; made on first use.
	/// </summary>
	public static void AddOption(Transform parent, int index, string label, UnityAction onClick)
	{
		string name = "Option" + index;
		Transform t = parent.Find(name);
		GameObject go = t != null ? t.gameObject : new GameObject(name);
		go.transform.SetParent(parent, false);
		Button btn = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		Text text = go.GetComponentInChildren<Text>() ?? go.AddComponent<Text>();
		text.text = label;
		btn.onClick.RemoveAllListeners();
		btn.onClick.AddListener(onClick);
	}
}
