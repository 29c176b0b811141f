/*
 * Runs the awakening (plus) screen for one character. On the view's request it snapshots the
 * character with CharacterData.Copy. During the CharacterEDU1 tutorial it then deducts plusMoney
 * and increments plus locally; otherwise it sends a CharacterPlusUpRequest, whose response 1026
 * reaches the same handler. The handler updates attributes, refreshes, plays the success
 * animation, then opens LogicCharacterPlusUpFinish with the snapshot and the updated data,
 * resuming the view when that popup is destroyed. On destroy it re-enables the voice and
 * left/right buttons on sibling EDU views found by name.
 */
using UnityEngine;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;
using g.txt;
using legend.net.protocol.logic.request;

public class LogicCharacterPlusUp : ComCharacterEDU<UICharacterPlusUp>
{
    /// <summary>
    /// Pre-awakening copy shown as the "before" state in the finish popup; replaced on every
    /// attempt.
    /// </summary>
    CharacterData m_LastCharData;

    public LogicCharacterPlusUp(CharacterData charData) : base(charData)
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterPlusUp", string.Empty);
        UIScript.onTapCloseAll = Finish;
        UIScript.onCharacterPlusUp = delegate ()
        {
            Debug.Log("觉醒 ");

            // The copy must come before the tutorial's in-place change to plus, or both sides of
            // the finish popup would show the new value.
            m_LastCharData = CharacterData.Copy(characterData);

            if(TutorialManagerHelper.IsTutorialRunning(TutorialType.CharacterEDU1))
            {
				GameData.GetInstance().Player.goldCoin -= characterData.plusMoney;
				characterData.PCharacter.plus += 1;
				OnMsg_CharacterPlusUp(null);
			}
			else
			{
            	NetworkManager.GetHandler().SendRequest(new CharacterPlusUpRequest(characterData));
            }

            return;
        };
        NetworkManager.GetHandler().RegisterResponseReceiver(1026, OnMsg_CharacterPlusUp);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // Siblings are found by name under the same parent; any that is missing is skipped.
        Transform gb = UIScript.gameObject.transform.parent.Find("UICharacterEDUBG");
        if (gb != null)
        {
            gb.GetComponent<UICharacterEDUBG>().EnableVoiceAnd2DBtns(true);
        }
        gb = UIScript.gameObject.transform.parent.Find("UICharacterEDU");
        if (gb != null)
        {
            gb.GetComponent<UICharacterEDUBase>().SetLeftBtn(true);
            gb.GetComponent<UICharacterEDUBase>().SetRightBtn(true);
        }
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(1026, OnMsg_CharacterPlusUp);
    }

    void OnMsg_CharacterPlusUp(LResponse response)
    {
		characterData.UpdateAtrribute(0);

		RefreshUI();

        // The finish popup opens only after the success animation calls back, and destroying it
        // resumes the view.
        UIScript.PlayPlusUpSuccess(delegate ()
        {
            LogicCharacterPlusUpFinish logicPlusUpFinish = new LogicCharacterPlusUpFinish(m_LastCharData, characterData);
            logicPlusUpFinish.onObjDestroy = delegate
            {
                UIScript.ResumeFromPlay();

            };

            LegendRoot.GetInstance().ActiveObj(logicPlusUpFinish);
        });
    }

    void RefreshUI()
    {
        UIScript.Refresh(characterData);
    }
}
