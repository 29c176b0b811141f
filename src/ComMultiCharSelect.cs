using System;
using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// Several heroes picked from a list: a tap includes a hero (while under the limit and allowed by
/// onCheckCanInclude) or takes it out again.
/// </summary>
public class ComMultiCharSelect : ComSelect
{
	public int selectLimit = 10;
	public Func<IconView, bool> onCheckCanInclude;
	public Action onIncludeFinish;
	public Action<IconView, bool> onSelectIconFinish;

	private readonly List<IconView> m_Included = new List<IconView>();

	public List<IconView> GetIncluded()
	{
		return new List<IconView>(m_Included);
	}

	public void ClearSelect()
	{
		m_Included.Clear();
	}

	/// <summary>
	/// Takes the hero's icon out of the selection, as a tap on it would.
	/// </summary>
	public void ClearSelect(CharacterData data)
	{
		IconView iconView = m_Included.Find(view => view.obj == data);
		if (iconView != null)
		{
			OnTapIcon(iconView);
			GetComponent<ComIconLayoutGroup>().Flush();
		}
	}

	protected override void OnTapIcon(IconView iconView)
	{
		if (m_Included.Contains(iconView))
		{
			m_Included.Remove(iconView);
		}
		else if (m_Included.Count < selectLimit && (onCheckCanInclude == null || onCheckCanInclude(iconView)))
		{
			m_Included.Add(iconView);
		}
		else
		{
			return;
		}
		if (onSelectIconFinish != null)
		{
			onSelectIconFinish(iconView, m_Included.Contains(iconView));
		}
		if (onIncludeFinish != null)
		{
			onIncludeFinish();
		}
	}

	protected override void OnIconRefresh(Dictionary<IconView, ComIcon> dic)
	{
		foreach (KeyValuePair<IconView, ComIcon> pair in dic)
		{
			if (m_Included.Contains(pair.Key))
			{
				pair.Value.AddSubView(k_SelectKey, new SelectMark(0));
			}
			else
			{
				pair.Value.RemoveSubView(k_SelectKey);
			}
		}
	}
}
