using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The summon screen: the step-up play and the classic summon each play the draw animation.
/// </summary>
public class UIGacha : UIDrawCardBase
{
	private const float k_DrawAnimationTime = 2f;

	private void Awake()
	{
		transform.Find("Mask/BG/Panel_Gacha/Pnl_Detail/PlayLayout/Btn_GachaStep").GetComponent<Button>().onClick.AddListener(Draw);
		transform.Find("Legacy/Btn_Gacha").GetComponent<Button>().onClick.AddListener(Draw);
	}

	private void Draw()
	{
		if (!IsInDrawCardAnimation)
		{
			StartCoroutine(PlayDraw());
		}
	}

	private IEnumerator PlayDraw()
	{
		IsInDrawCardAnimation = true;
		yield return new WaitForSeconds(k_DrawAnimationTime);
		IsInDrawCardAnimation = false;
	}

	private void OnDestroy()
	{
		IsInDrawCardAnimation = false;
	}
}
