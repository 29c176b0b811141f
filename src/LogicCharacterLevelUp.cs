/*
 * Runs the character level-up screen. When the view reports the chosen material items, it records
 * the current level. During the CharacterEDU1 tutorial it then applies the upgrade locally;
 * otherwise it sends a CharacterLvUpRequest. Both paths end in OnMsg_CharacterUpdate, which is
 * registered for response 1010 from OnCreate until OnDestroy. That handler recalculates
 * attributes, refreshes the view and compares levels to choose between the success notice and a
 * sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;
using g.txt;
using legend.net.protocol.logic.request;
using legend.battle.logic;

public class LogicCharacterLevelUp : ComCharacterEDU<UICharacterLevelUp>
{
    /// <summary>
    /// Level captured before each upgrade attempt; OnMsg_CharacterUpdate compares against it, so it
    /// must be set before the request or the local update.
    /// </summary>
    int m_PrevCharacterLv=0;

    public LogicCharacterLevelUp(CharacterData charData) : base(charData)
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterLevelUp", string.Empty);
        UIScript.onTapEsc = Finish;
        UIScript.onCharacterLevelUp = delegate (List<BaseTxtItemData> list)
        {
            m_PrevCharacterLv = characterData.lv;

            Debug.Log("培养 " + list.Count);

            if(TutorialManagerHelper.IsTutorialRunning(TutorialType.CharacterEDU1))
            {
				// The tutorial path mirrors the server locally: it deducts the gold cost of the
				// chosen items and copies only level and exp from the computed upgraded character.
				GameData.GetInstance().Player.goldCoin -= CharacterData.CalUpgradeMoney(list);
				PCharacter character = CharacterData.UpgradeNewCharacter(characterData, list).PCharacter;
				characterData.PCharacter.lv = character.lv;
				characterData.PCharacter.exp = character.exp;

				// A null response is passed here, and the handler never reads its argument.
				OnMsg_CharacterUpdate(null);
			}
            else
            {
                NetworkManager.GetHandler().SendRequest(new CharacterLvUpRequest(characterData, list));
            }

           return;
        };
        NetworkManager.GetHandler().RegisterResponseReceiver(1010, OnMsg_CharacterUpdate);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Pairs with the registration in OnCreate so the handler stops receiving 1010 once the
        // screen is gone.
        NetworkManager.GetHandler().CancelResponseReceiver(1010, OnMsg_CharacterUpdate);
    }

    void OnMsg_CharacterUpdate(LResponse response)
    {
		characterData.UpdateAtrribute(0);

        RefreshUI();

        // Example: prev 10, new 12 gives the success notice; if the items add exp but the level
        // stays 10, the sound plays instead.
        if (characterData.lv > m_PrevCharacterLv)
        {
            UIScript.NotifyLevelUpSuccess();
        }
        else
        {
            AudioManager.GetInstance().PlaySound("Audio/UISFX/ME24");
        }
    }

    void RefreshUI()
    {
        UIScript.Refresh(characterData);
    }
}
