using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The local battle test screen: one position button per slot of the battle, labelled with the
/// character its BattleTestConfigItem puts there.
/// </summary>
public class BattleTestConfigUIScript : MonoBehaviour
{
	public Button[] posBtns;

	public void SetPosBtnText(int pos, string text)
	{
		posBtns[pos].GetComponentInChildren<Text>().text = text;
	}
}
