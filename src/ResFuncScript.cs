/*
 * Shows the player's current amount of one resource type and, for gold, gems and energy, a
 * purchase button. Awake wires the button to the matching shop popup. Update refreshes the text
 * from GameData at most every 0.2 s and switches the button's visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using g.formula;

public class ResFuncScript : MonoBehaviour {
	[SerializeField] private Text m_TxtRes;
	[SerializeField] private Button m_BtnPurchase;

	public ResourceType resType;

	private float m_StartTime;

	void Awake() {
		if(m_BtnPurchase != null) {
			m_BtnPurchase.onClick.AddListener(() => {
				switch(resType) {
				case ResourceType.Gold:
				case ResourceType.Gem:
					LegendRoot.GetInstance().PopIAPShop();
					break;
				case ResourceType.Energy:
					LegendRoot.GetInstance().PopPurchaseEnergy();
					break;
				}
			});
		}
		// Starting the timer here means the first refresh comes about 0.2 s after Awake, so the
		// text keeps its prefab value until then.
		m_StartTime = Time.time;
	}

	void Update() {
		if(Time.time - m_StartTime > 0.2f) {
			m_StartTime = Time.time;
			if(m_TxtRes != null) {
				string nowStr = string.Empty;
				switch(resType) {
				case ResourceType.Gold:
					nowStr = string.Empty + GameData.GetInstance().money;
					break;
				case ResourceType.Gem:
					nowStr = string.Empty + GameData.GetInstance().gem;
					break;
				case ResourceType.Energy:
					nowStr = GameData.GetInstance().playerEnergy + "/" + GameData.GetInstance().playerMaxEnergy;
					break;
				case ResourceType.AwakenStone:
					nowStr = string.Empty + GameData.GetInstance().awakenstone;
					break;
				case ResourceType.DungeonScore:
					nowStr = string.Empty + GameData.GetInstance().dungeonscore;
					break;
				case ResourceType.ArenaScore:
					nowStr = string.Empty + GameData.GetInstance().arenascore;
					break;
				case ResourceType.FriendshipPoint:
					nowStr = string.Empty + GameData.GetInstance().friendshipPoint;
					break;
				case ResourceType.DungeonEventCoin:
					// This coin is counted among the player's items, using the item id produced by
					// running a formula constant.
					nowStr = string.Empty + GameData.GetInstance().GetItemNum(GFormula.runIntFormula(ConstantData.Frm_Dungeon_Activty_Shop_Coin_ID),GameData.GetInstance().Player.items);
					break;
				case ResourceType.CollectionCoin:
					nowStr = string.Empty + GameData.GetInstance().collectionCoinNow;
					break;
				}
				m_TxtRes.text = nowStr;
			}
			if(m_BtnPurchase != null) {
				// Of the types named in this script, the button stays visible only for gold, gems
				// and energy, the same ones the click listener handles; any type not excluded here
				// also shows it.
				m_BtnPurchase.gameObject.SetActive(resType != ResourceType.None
					&& resType != ResourceType.ArenaScore
					&& resType != ResourceType.DungeonScore
					&& resType != ResourceType.AwakenStone
					&& resType != ResourceType.FriendshipPoint
					&& resType != ResourceType.CollectionCoin
					&& resType != ResourceType.DungeonEventCoin);
			}
		}
	}
}
