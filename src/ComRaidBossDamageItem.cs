using com.tellaren.legend.net.protocol;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of a raid boss's damage list: rank, player, level and damage, with a flag on the player
/// who found the boss.
/// </summary>
public class ComRaidBossDamageItem : MonoBehaviour
{
	[SerializeField] private Text rankTxt;
	[SerializeField] private Text nameTxt;
	[SerializeField] private Text lvTxt;
	[SerializeField] private Text damageTxt;
	[SerializeField] private GameObject finderFlagObj;

	public void SetData(PRaidBossDamage damage, sbyte[] finderPid)
	{
		rankTxt.text = damage.rank.ToString();
		nameTxt.text = damage.name;
		lvTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_26}") + damage.lv;
		damageTxt.text = damage.damage.ToString();
		finderFlagObj.SetActive(GameData.GetInstance().IsSamePid(damage.pid, finderPid));
	}
}
