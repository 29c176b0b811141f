/*
 * Defines the dungeon tutorial. When the player's level, the active scene and the UI state all
 * allow it, it positions the camera, plays story entries 239 through 241, and asks for a tap on
 * the Dungeon building.
 */
using g.formula;
using Libra.Unity;
using Libra.Unity.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DungeonTutorial : LegendTutorial
{
	private enum CustomAction
	{
		SetCamera,
		PopHelp
	}

	public DungeonTutorial()
		: base(TutorialType.Dungon, false)
	{
	}

	public override void OnStart()
    {
		base.OnStart();
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { CustomAction.SetCamera }));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Story, new object[] { 239, 241 }));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickBuilding, new object[] { "Dungeon", GetFingerTipes("LOC_TUTORIAL_TAP_054") }));
		Debug.Log("start dungeontutorial");
	}

	protected override bool IsTriggerMatch()
	{
		// The unlock level is evaluated from a formula with no arguments each time the trigger is
		// checked.
		int unlockLevel = GFormula.runIntFormula(ConstantData.Frm_Dungeon_Unlock_Level, new int[0]);
		// Every condition must hold. The null check on the loading tips comes before its transform
		// is read, so short-circuit evaluation never calls GetRectTransform on null.
		return GameData.GetInstance().playerLv >= unlockLevel && SceneManager.GetActiveScene().name.Equals("main_1_xiaoguai") && UIRootPlayerScript.GetCurrentPrefabListCount() <= 2 && UIRootScript.GetCurrentLoadingTips() != null && !UIRootScript.GetCurrentLoadingTips().GetRectTransform().gameObject.activeSelf;
	}

	protected override void OnGotoCommand(TutorialData.Command command)
	{
		base.OnGotoCommand(command);
		Debug.Log("start dungeontutorial OnGotoCommand");
		if (command.commandType == TutorialData.Command.CommandType.Custom)
		{
			// Only SetCamera is acted on; no other custom action calls NextStep here.
			CustomAction customAction = (CustomAction)(int)command.args[0];
			if (customAction == CustomAction.SetCamera)
			{
				LegendRoot.GetInstance().StartCoroutine(StartToSetCamera());
			}
		}
	}

	/// <summary>
	/// Polls each frame until the main camera carries a MouseCameraScript, then positions it and
	/// advances past the SetCamera command.
	/// </summary>
	private IEnumerator StartToSetCamera()
	{
		Debug.Log("start dungeontutorial StartToSetCamera");
		while (Camera.main.GetComponent<MouseCameraScript>() == null)
		{
			yield return 0;
		}
		Camera.main.GetComponent<MouseCameraScript>().SetCameraPosition(-100f);
		NextStep();
		Debug.Log("start dungeontutorial StartToSetCamera End");
	}
}
