/*
 * Scripts the equipment tutorial: it installs a tutorial player, asks for a tap on a formation
 * character, then guides opening the equipment tab, picking the first bag item, wearing it and
 * leaving both screens. The tap step works through a callback. EnableTutorialTapCharacter
 * subscribes SelectAction to the formation's onCheckCharacter event and shows an overlay prefab.
 * SelectAction removes the overlay and advances to the step that unsubscribes. m_GoAnimTutorial
 * holds the overlay between those calls.
 */
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using g.core;
using g.data;
using com.tellaren.legend.net.protocol;

public class EquipmentTutorial : LegendTutorial
{
	private enum CustomAction
	{
		EnableTutorialTapCharacter,
		DisableTutorialTapCharacter,
		EnableFormationBlock,
		DisableFormationBlock
	}

	/// <summary>
	/// Overlay shown while the tutorial waits for the character tap; set in the enable step and
	/// cleared in SelectAction.
	/// </summary>
	private GameObject m_GoAnimTutorial;

	public EquipmentTutorial()
		: base(TutorialType.Equipment, false)
	{
	}

	public override void OnStart()
	{
		base.OnStart();
		// The built player replaces the current one before SetDataToTempInFormationChars runs, so
		// that call works from the new player.
		PPlayer player = TutorialManagerHelper.BuildEquipmentPlayer();
		GameData.GetInstance().Player = player;
		GameData.GetInstance().SetDataToTempInFormationChars();
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitForScreenFadeout, new object[0]));
		// This step never advances by itself; it stays open until a character tap reaches
		// SelectAction.
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[]
		{
			CustomAction.EnableTutorialTapCharacter
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[]
		{
			CustomAction.DisableTutorialTapCharacter
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitUI, new object[]
		{
			"UICharacterEDU",
			true
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[]
		{
			"UICharacterEDU",
			"Mask/BG/Common/Toggle_Container/Tgl_Equipment_Panel/Tgl_Equipment",
			GetFingerTipes("LOC_TUTORIAL_TAP_009")
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitTime, new object[]
		{
			0.4f
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[]
		{
			"UICharacterEDU",
			"Mask/BG/Menu_Equipment/Pnl_EquipmentInBag/Frame/Mask_Bag/Viewport/ItemGrid/T_1",
			GetFingerTipes("LOC_TUTORIAL_TAP_010")
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitTime, new object[]
		{
			0.4f
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Dialog, new object[]
		{
			BuildGuideDialogStr(new string[]
			{
				"LOC_TUTORIAL_CONVERSATION_025"
			})
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[]
		{
			"UICharacterEDU",
			"Mask/BG/Menu_Equipment/Pnl_EquipmentInBag/Pnl_EquipmentDetail/Btn_Wear",
			GetFingerTipes("LOC_TUTORIAL_TAP_011")
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitTime, new object[]
		{
			1f
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Dialog, new object[]
		{
			BuildGuideDialogStr(new string[]
			{
				"LOC_TUTORIAL_CONVERSATION_026"
			})
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[]
		{
			"UICharacterEDU",
			"Mask/BG/Btn_Esc",
			GetFingerTipes("LOC_TUTORIAL_TAP_013")
		}));
		// Waits until the character screen has closed before pointing at the formation exit
		// button.
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.WaitUI, new object[]
		{
			"UICharacterEDU",
			false
		}));
		commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.ClickCom, new object[]
		{
			"UIFormationNew",
			"UIFormationCity/Windows/Btn_Exit",
			GetFingerTipes("LOC_TUTORIAL_TAP_013")
		}));
	}

	/// <summary>
	/// Never matches, so this trigger check never starts the tutorial.
	/// </summary>
	protected override bool IsTriggerMatch()
	{
		return false;
	}

	protected override void OnGotoCommand(TutorialData.Command command)
	{
		base.OnGotoCommand(command);
		if (command.commandType == TutorialData.Command.CommandType.Custom)
		{
			// Looked up for every custom action, so a GameObject tagged Formation with a
			// FormationScript beneath it must exist whenever one runs.
			FormationScript component = GameObject.FindGameObjectWithTag("Formation").GetComponentInChildren<FormationScript>();
			CustomAction customAction = (CustomAction)(int)command.args[0];
			switch (customAction)
			{
			case CustomAction.EnableTutorialTapCharacter:
				FormationScript.EnableTutorialTapCharacter = true;
				component.onCheckCharacter += new FormationScript.CheckIndex(SelectAction);
				m_GoAnimTutorial = UIRootScript.InstallUIPrefab("UI/Tutorial/TapFormationCharacter");
				break;
			case CustomAction.DisableTutorialTapCharacter:
				FormationScript.EnableTutorialTapCharacter = false;
				// Removing a new delegate instance works because delegates compare equal by target
				// and method, so this removes the handler added in the enable step.
				component.onCheckCharacter -= new FormationScript.CheckIndex(SelectAction);
				NextStep();
				break;
			// These two actions only toggle the static block flag and advance at once.
			case CustomAction.EnableFormationBlock:
				FormationScript.EnableTutorialBlock = true;
				NextStep();
				break;
			case CustomAction.DisableFormationBlock:
				FormationScript.EnableTutorialBlock = false;
				NextStep();
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Handler for the formation's onCheckCharacter event. The index is ignored, so a tap on any
	/// character removes the overlay and moves to the disable step.
	/// </summary>
	private void SelectAction(int index)
	{
		UIRootScript.UninstallUIPrefab(m_GoAnimTutorial);
		m_GoAnimTutorial = null;
		NextStep();
	}
}
