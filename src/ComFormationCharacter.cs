/*
 * Fills one formation slot's UI from a CharacterData. SetData draws the frame, portrait, race,
 * attack type, level, rarity stars, ability icon and head sprite, and adds a long-press on the
 * frame that opens a character tip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComFormationCharacter : MonoBehaviour
{
		#region Private
		private CharacterData mCharacterData = null;
		#endregion

		#region Link
		[SerializeField] private Image characterFrameImg = null;
		[SerializeField] private Image characterImg = null;
		[SerializeField] private Image posImg = null;
		[SerializeField] private Text posTxt = null;
		[SerializeField] private ComLabel comRace = null;
		[SerializeField] private Image raceImg = null;
		[SerializeField] private ComLabel comAttackType = null;
		[SerializeField] private Image attackTypeImg = null;
		[SerializeField] private Text lvTxt = null;
		[SerializeField] private GameObject[] starObjs = null;
		[SerializeField] private Image abilityTypeImg = null;
		[SerializeField] private Image characterHeadImg = null;
		#endregion

		#region Delegate
		public delegate void OneParamFunc (CharacterData charData);
		public OneParamFunc onCharacter3DBtn = null;
		#endregion

		public void SetData (CharacterData charData)
		{
				// No long-press handler is added while the DrawCard tutorial runs. The lambda
				// captures charData, so the tip shows the character from this call.
				if (!TutorialManagerHelper.IsTutorialRunning (TutorialType.DrawCard)) {
						ComLongTouchScript.Setup (characterFrameImg.gameObject, (GameObject a) => {
								LegendRoot.GetInstance ().ActiveObj (new LogicTipsCharacter (charData));
						});
				}
				
				mCharacterData = charData;
				
				Libra.Unity.UI.PNGs.SetImage (characterFrameImg, charData.formationCharacterFrameSpriteName, true);
				Libra.Unity.UI.PNGs.SetImage (characterImg, charData.formationCharacterSpriteName, true);
				comRace.SetLabel (charData.raceTxt);
				Libra.Unity.UI.PNGs.SetImage (raceImg, charData.raceSpriteName, true);
				comAttackType.SetLabel (charData.atkTypeTxt);
				Libra.Unity.UI.PNGs.SetImage (attackTypeImg, charData.atkTypeSpriteName, true);
				lvTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_27}") + charData.lv;

				// Stars are shown by count. With rare 3 and five objects, indices 0–2 are active
				// and 3–4 are hidden.
				for (int i = 0; i < starObjs.Length; i++) {
						if (i < charData.rare) {
								starObjs [i].SetActive (true);
						} else {
								starObjs [i].SetActive (false);
						}
				}
				Libra.Unity.UI.PNGs.SetImage (abilityTypeImg, charData.abilityTypeSpriteNameLargeSize, true);
				
				// The head sprite name is built from the table's prefab_id, so prefab 12 gives
				// "chuzheng_12".
				int prefab_id = legend.battle.logic.CharacterReader.GetInstance().GetTable(charData.characterId).prefab_id;
				
				string sprite_id = "chuzheng_" + prefab_id.ToString();
				// When IS_HEXIE is set and HEXIE_CHUZHEN lists the prefab, the name becomes
				// "hexie_chuzheng_12".
				if(ConstantData.IS_HEXIE && ConstantData.HEXIE_CHUZHEN.Contains(prefab_id))
				{
						sprite_id = "hexie_" + sprite_id;
				}
				
				Libra.Unity.UI.PNGs.SetImage (characterHeadImg, sprite_id, true);
		}
}
