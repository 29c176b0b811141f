using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bag's sort switch: a tap steps to the next order, names it and lets the bag rebuild.
/// </summary>
public class ComBagSort : MonoBehaviour
{
	[SerializeField]
	private Button m_BtnSort;
	[SerializeField]
	private Text m_TxtSort;

	private BagSort m_Sort;
	private Action m_OnChanged;

	void Awake()
	{
		m_BtnSort.onClick.AddListener(() =>
		{
			m_Sort.NextSortType();
			m_TxtSort.text = m_Sort.sortTypeName;
			m_OnChanged();
		});
	}

	public void Init(BagSort sort, Action onChanged)
	{
		m_Sort = sort;
		m_OnChanged = onChanged;
		m_TxtSort.text = sort.sortTypeName;
	}
}
