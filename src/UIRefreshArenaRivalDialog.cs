/*
 * Arena rival refresh dialog showing a message with inline images and links, a price, and two
 * buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIRefreshArenaRivalDialog : MonoBehaviour
{
	public StringParamFunc linkFunc = null;
	public delegate void StringParamFunc(string linkStr);

	[SerializeField] LinkImageText m_TxtMsg;
	[SerializeField] Text m_TxtPrice;
	[SerializeField] Button m_BtnPositive;
	[SerializeField] Button m_BtnNegative;

	/// <summary>
	/// The setter adds rather than replaces, so each assignment stacks another listener.
	/// </summary>
	public UnityAction onTapPositive
	{
		set
		{
			m_BtnPositive.onClick.AddListener(value);
		}
	}

	public UnityAction onTapNegative
	{
		set
		{
			m_BtnNegative.onClick.AddListener(value);
		}
	}

	public void SetMsg(string str)
	{
		// Turns img tags into quad tags sized at 5/4 of the font with integer math, e.g. fontSize
		// 20 gives size=25, and strips quotes. Every call adds one more href listener; links go to
		// linkFunc if set, else open as URLs.
		string replace = " size=" + m_TxtMsg.fontSize * 5 / 4 + " width=1 />";
		str = str.Replace("></img>", replace);
		str = str.Replace("\"", string.Empty);
		str = str.Replace("img src ", "quad name");
		m_TxtMsg.text = str;
		m_TxtMsg.onHrefClick
			.AddListener((string hrefName) =>
			{
				if (linkFunc != null)
					linkFunc(hrefName);
				else
					Application.OpenURL(hrefName);
			});
	}

	public void SetPrice(int price)
	{
		m_TxtPrice.text = string.Empty + price;
	}
}
