using legend.battle.logic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's HUD (UI/Battle/HUD): the actors' bars, and at its centre top the boss's bar with,
/// in a raid boss battle, the damage the boss has taken in all.
/// </summary>
public class HUDScript : MonoBehaviour
{
	private static HUDScript s_Instance;

	public static HUDScript GetInstance()
	{
		return s_Instance;
	}

	void Awake()
	{
		s_Instance = this;
	}

	/// <summary>
	/// The damage before this battle and the boss's lost health in it.
	/// </summary>
	public void SetRaidBossDamageText()
	{
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		if (info.BattleType != ConstantData.BT_RaidBossBattle)
		{
			return;
		}
		int damage = info.fiendHp;
		foreach (Character c in SceneManager3D.GetInstance().battleManager.GetCharacterList())
		{
			if (c.IsEnemy() && c.cType != CharacterType.None)
			{
				damage += c.cAttribute.value[CharAttrType.MaxHP] - c.cAttribute.HP;
			}
		}
		transform.Find("Center Top/damageTxt").GetComponent<Text>().text = damage.ToString();
	}
}
