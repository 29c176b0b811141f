using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base of the views that share the bag prefab: they drive its UIBaseBag.
/// </summary>
public class UIBaseBagController : MonoBehaviour
{
	protected UIBaseBag baseBag
	{
		get { return GetComponent<UIBaseBag>(); }
	}

	public UnityAction onTapEsc
	{
		set { baseBag.btnEsc.onClick.AddListener(value); }
	}

	public UnityAction onTapSellInBulk
	{
		set { baseBag.btnSellInBulk.onClick.AddListener(value); }
	}

	public UnityAction onTapSwitch
	{
		set { baseBag.btnSwitch.onClick.AddListener(value); }
	}

	/// <summary>
	/// Shows a filter toggle that runs onOn when it is turned on.
	/// </summary>
	protected void ShowFilter(Toggle toggle, Action onOn)
	{
		toggle.gameObject.SetActive(true);
		toggle.onValueChanged.AddListener(isOn =>
		{
			if (isOn)
			{
				onOn();
			}
		});
	}
}
