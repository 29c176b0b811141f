/*
 * Scripts the card-draw tutorial as a command queue built once in OnStart, which the base
 * LegendTutorial runs in order. OnGotoCommand handles Custom commands: navigation actions call
 * NextStep at once, while the two waits start coroutines on LegendRoot that call NextStep only
 * when their condition is met. The steps depend on the server player copied into GameData at
 * start. A player with no gacha count under key 1 gets the longer path, preceded by main character
 * selection on first entry; any other player gets a shorter path. Both paths end with the same
 * animation wait, story line and return to the city.
 */
using g.data;
using g.definition;
using Libra.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DrawCardTutorial : LegendTutorial
{
    /// <summary>
    /// Actions carried as the first argument of Custom commands; OnGotoCommand switches on them.
    /// </summary>
    private enum CustomAction
    {
        GoToGacha,
        WaitingForAnimation,
        GotoSelectMainCharacter,
        WaitForSelectMainChar,
        GoToCity
    }

    public DrawCardTutorial()
        :base(TutorialType.DrawCard, false)
    {

    }

	public override void OnStart()
	{
		base.OnStart();
        // The current player is replaced with the server copy before branching, so the gacha check
        // below reads that player's counts.
        GameData.GetInstance().Player = TutorialManagerHelper.ServerPlayer;
        // With no entry for key 1, the player taps two gacha buttons and sees story lines +1 and
        // +2; otherwise there is one tap and only line +2.
        if (!GameData.GetInstance().Player.gachaCount.ContainsKey(1))
        {
            // On first entry, main character selection runs first. The queue then waits for its
            // scene, pauses one second, and waits until WaitForSelectMainChar sees the gacha scene
            // become active.
            if (GameData.GetInstance().isFirstEnter)
            {
                commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.GotoSelectMainCharacter }));
                commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitScene, new object[] { "juesexuanze" }));
                commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitTime, new object[] { 1f }));
                commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.WaitForSelectMainChar }));
            }
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.GoToGacha }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitScene, new object[] { "Level_zhaohuan2_new" }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitForScreenFadeout, new object[0]));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Story, new object[] { Dialog_ZhaoHuan_End + 1, Dialog_ZhaoHuan_End + 1 }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[] { "UIGacha", "Mask/BG/Panel_Gacha/Pnl_Detail/PlayLayout/Btn_GachaStep", GetFingerTipes("LOC_TUTORIAL_TAP_042") }));
            
            // Waits for the draw animation started by the first tap to begin and end before the
            // next story line is shown.
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.WaitingForAnimation }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Story, new object[] { Dialog_ZhaoHuan_End + 2, Dialog_ZhaoHuan_End + 2 }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[] { "UIGacha", "Legacy/Btn_Gacha", GetFingerTipes("LOC_TUTORIAL_TAP_042") }));
        }
        else
        {
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.GoToGacha }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitScene, new object[] { "Level_zhaohuan2_new" }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitForScreenFadeout, new object[0]));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Story, new object[] { Dialog_ZhaoHuan_End + 2, Dialog_ZhaoHuan_End + 2 }));
            commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[] { "UIGacha", "Mask/BG/Panel_Gacha/Pnl_Detail/PlayLayout/Btn_GachaStep", GetFingerTipes("LOC_TUTORIAL_TAP_042") }));
            
        }

        // Shared tail: waits for the last draw animation, pauses one second, shows story line +3,
        // then returns to the city.
        commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.WaitingForAnimation }));
        commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitTime, new object[] { 1f }));
        commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Story, new object[] { Dialog_ZhaoHuan_End + 3, Dialog_ZhaoHuan_End + 3 }));
        commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.GoToCity }));
    }

    /// <summary>
    /// Always matches, so no level, scene or UI condition gates this tutorial.
    /// </summary>
    protected override bool IsTriggerMatch()
    {
		return true;
	}

    /// <summary>
    /// Custom actions that finish at once call NextStep here; WaitingForAnimation and
    /// WaitForSelectMainChar leave the step open until their coroutine advances it.
    /// </summary>
    protected override void OnGotoCommand(TutorialData.Command command)
    {
        base.OnGotoCommand(command);
        if (command.commandType == TutorialData.Command.CommandType.Custom)
        {
            CustomAction action = (CustomAction)command.args[0];
            switch (action)
            {
                case CustomAction.GoToGacha:
                    LegendRoot.GetInstance().GotoGacha();
                    NextStep();
                    break;
                case CustomAction.WaitingForAnimation:
                    LegendRoot.GetInstance().StartCoroutine(StartToWait());
                    break;
                case CustomAction.GotoSelectMainCharacter:
                    // isFirstEnter is checked again here. If it no longer holds, the scene change
                    // is skipped but the step still advances.
                    if (GameData.GetInstance().isFirstEnter)
                    {
                        LegendRoot.GetInstance().GotoSelectMainCharacter();
                    }
                    NextStep();
                    break;
                case CustomAction.WaitForSelectMainChar:
                    LegendRoot.GetInstance().StartCoroutine(WaitForSelectMainCharFinish());
                    break;
                case CustomAction.GoToCity:
                    LegendRoot.GetInstance().GotoCity();
                    NextStep();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Polls once per frame until the gacha scene is the active one, which counts as the end of
    /// main character selection, then advances.
    /// </summary>
    IEnumerator WaitForSelectMainCharFinish()
    {
        while (!SceneManager.GetActiveScene().name.Equals("Level_zhaohuan2_new"))
        {
            yield return 0;
        }
        NextStep();
    }

    /// <summary>
    /// First waits for the animation flag to turn on, then for it to turn off. Without the first
    /// loop, a check made before the animation starts would advance at once.
    /// </summary>
    IEnumerator StartToWait()
    {
        while (!UIDrawCardBase.IsInDrawCardAnimation)
        {
            yield return 0;
        }
        while (UIDrawCardBase.IsInDrawCardAnimation)
        {
            yield return 0;
        }
        NextStep();
    }
}
