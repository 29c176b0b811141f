using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's icon: its name, level and awakening, with a "new" mark for a hero just gained.
/// </summary>
public class LegendCharIcon : IconView
{
	public bool enableLongTouchForDetail;

	public LegendCharIcon(CharacterData charData, bool enableLongTouch)
	{
		obj = charData;
		enableLongTouchForDetail = enableLongTouch;
	}

	public static IconView Create(CharacterData charData, bool enableLongTouch = false)
	{
		return new LegendCharIcon(charData, enableLongTouch);
	}

	public static List<IconView> Create(List<CharacterData> charDataList, bool enableLongTouch)
	{
		List<IconView> list = new List<IconView>();
		foreach (CharacterData charData in charDataList)
		{
			list.Add(Create(charData, enableLongTouch));
		}
		return list;
	}

	public override void OnView()
	{
		CharacterData charData = (CharacterData)obj;
		SetText(comIcon, "Name", charData.name);
		SetText(comIcon, "Lv", "Lv." + charData.lv);
		SetText(comIcon, "Plus", charData.plus > 0 ? "+" + charData.plus : string.Empty);
		if (charData.isNew)
		{
			comIcon.AddSubView("new", new LegendSubTxtIcon("New"));
		}
	}

	/// <summary>
	/// The text of the icon's child of that name, made when the icon has none.
	/// </summary>
	public static Text SetText(ComIcon icon, string child, string text)
	{
		Transform t = icon.transform.Find(child);
		if (t == null)
		{
			GameObject go = new GameObject(child);
			go.transform.SetParent(icon.transform, false);
			t = go.transform;
		}
		Text label = t.GetComponent<Text>();
		if (label == null)
		{
			label = t.gameObject.AddComponent<Text>();
		}
		label.text = text;
		return label;
	}
}
