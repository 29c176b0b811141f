/*
 * Runs the game's tutorials end to end: each test starts the first scene through the entry flow
 * with MouseCameraScript on the camera, and the tutorials are played with taps and story lines.
 * Tap waits up to 10 s for a path to be clickable, and TellStory spends two Next clicks per line,
 * one to finish the typing and one to go on. The server's record of finished tutorials is checked
 * by reloading the player.
 */
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class TutorialTests : TestGame
{
	public TutorialTests()
	{
		GameApp.GetInstance().InitConfig();
		StartGame(true, typeof(MouseCameraScript));
	}

	private static void Tap(string path)
	{
		Assert.True(Host.RunUntil(() => Shows(path + " [button]") || Shows(path + " [tap]"), 10f), Host.ListUI());
		Host.Click(path);
	}

	private static void TellStory(int lines)
	{
		for (int i = 0; i < lines; i++)
		{
			Tap("UIRoot/UIStoryTutorialBox/m_BtnNext");
			Host.Step();
			Tap("UIRoot/UIStoryTutorialBox/m_BtnNext");
			Host.Step();
		}
	}

	/// <summary>
	/// A new player is sent to the first-character choice; its pick brings the summon scene.
	/// </summary>
	private static void PickFirstCharacter()
	{
		// Waits for the character-choice scene, lets it settle 1.5 s, then goes to the summon
		// scene directly instead of clicking a pick.
		Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == ConstantData.LEVEL_SELECTMAINCHARACTER, 10f));
		Host.Run(1.5f);
		LegendRoot.GetInstance().GotoGacha();
	}

	private static bool Running(TutorialType type)
	{
		return TutorialManagerHelper.IsTutorialRunning(type);
	}

	[Fact]
	public void DungeonTutorialWaitsForItsLevelInTheTownStepsOnTapsAndIsRecordedOnce()
	{
		SignIn("tutorial-1");
		// Records DrawCard as finished on the server and reloads the player before the tutorials
		// are built.
		NetworkManager.GetHandler().SendRequest(new SetTutorialRequest((byte)TutorialType.DrawCard));
		LoadPlayer();
		TutorialManagerHelper.BuildTutorial();
		Assert.False(TutorialManagerHelper.IsFinish(TutorialType.Dungon));
		LegendRoot.GetInstance().GotoCity();
		Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == ConstantData.LEVEL_CITY, 10f));
		Host.Run(1f);
		Assert.False(Running(TutorialType.Dungon));

		// At level 15 the dungeon tutorial starts in the town; the daily pop-ups are closed each
		// frame until it runs.
		GameData.GetInstance().Player.lv = 15;
		Assert.True(RunUntil(() =>
		{
			CloseDailyPopUps();
			return Running(TutorialType.Dungon);
		}), Host.ListUI());
		TellStory(2);
		Assert.Equal(-100f, m_Camera.transform.position.x);
		// The first tap leaves camera and tap input blocked with the tip shown; the second click
		// on Dungeon finishes the tutorial.
		Tap("Dungeon");
		Assert.True(TapObjectScript.TutorialBlock && MouseCameraScript.TutorialBlock);
		Assert.True(Shows("UIRoot/TutorialClick/Tips \"点击地下城\""), Host.ListUI());
		Host.Click("Dungeon");
		Assert.True(Host.RunUntil(() => !Running(TutorialType.Dungon), 5f));
		Assert.True(TutorialManagerHelper.IsFinish(TutorialType.Dungon));
		Assert.False(TapObjectScript.TutorialBlock || Shows("TutorialClick"));

		PPlayer player = LoadPlayer();
		// The server now holds two ids, DrawCard's and this tutorial's, and rebuilding at level 15
		// does not start it again.
		Assert.Equal(new byte[] { 4, 11 }, GameData.GetInstance().finishedTutorials);
		player.lv = 15;
		TutorialManagerHelper.BuildTutorial();
		Host.Run(2f);
		Assert.False(Running(TutorialType.Dungon));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void DrawCardTutorialLeadsANewPlayerThroughTheSummonSceneToTheTown()
	{
		SignIn("tutorial-2");
		TutorialManagerHelper.BuildTutorial();
		PickFirstCharacter();
		TellStory(1);
		string step = "UIRoot/UIGacha/Mask/BG/Panel_Gacha/Pnl_Detail/PlayLayout/Btn_GachaStep";
		Tap(step);
		// The step button starts the draw animation, during which the story box is hidden.
		Assert.True(UIDrawCardBase.IsInDrawCardAnimation);
		Host.Run(1f);
		Assert.False(Shows("UIStoryTutorialBox"));
		TellStory(1);
		Tap("UIRoot/UIGacha/Legacy/Btn_Gacha");
		TellStory(1);
		Assert.True(Host.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == ConstantData.LEVEL_CITY, 10f));
		Assert.True(Host.RunUntil(() => TutorialManagerHelper.IsFinish(TutorialType.DrawCard), 5f));
		LoadPlayer();
		Assert.Equal(new byte[] { 4 }, GameData.GetInstance().finishedTutorials);
		Assert.Empty(Host.errors);
	}

	/// <summary>
	/// Adds three Custom commands carrying 0, 1 and 2, always matches its trigger, and records each
	/// command it reaches before moving on at once.
	/// </summary>
	private class SkipTutorial : LegendTutorial
	{
		public readonly List<int> steps = new List<int>();

		public SkipTutorial(TutorialType type)
			: base(type, true)
		{
		}

		public override void OnStart()
		{
			base.OnStart();
			for (int i = 0; i < 3; i++)
			{
				commandList.Add(new TutorialData.Command(string.Empty, TutorialData.Command.CommandType.Custom, new object[] { i }));
			}
		}

		protected override bool IsTriggerMatch()
		{
			return true;
		}

		protected override void OnGotoCommand(TutorialData.Command command)
		{
			base.OnGotoCommand(command);
			steps.Add((int)command.args[0]);
			NextStep();
		}
	}

	/// <summary>
	/// Reports no tutorial as previously finished and keeps the ids it is told are finished.
	/// </summary>
	private class Progress : BaseTutorial.IHandler
	{
		public readonly List<byte> finished = new List<byte>();

		public bool IsPreviousFinsh(byte tutorialId)
		{
			return false;
		}

		public void StartTutorial(byte tutorialId)
		{
		}

		public void FinishTutorial(byte tutorialId)
		{
			finished.Add(tutorialId);
		}
	}

	[Fact]
	public void SkippingJumpsToTheLastStepAndAReturnToTheEntryFlowClearsTheRunningTutorial()
	{
		Progress progress = new Progress();
		SkipTutorial firstBattle = new SkipTutorial(TutorialType.FirstBattle);
		firstBattle.SetHandler(progress);
		// With SkipFirstBattle set, only the last command, 2, runs and the handler gets one
		// finish, id 6; the flag is then cleared and SkipToEndStory set, which the test clears
		// itself before going on.
		LegendTutorial.SkipFirstBattle = true;
		TutorialManager.GetInstance().AddTutorial(firstBattle);
		Host.Run(0.5f);
		Assert.Equal(new List<int> { 2 }, firstBattle.steps);
		Assert.Equal(new List<byte> { 6 }, progress.finished);
		Assert.False(LegendTutorial.SkipFirstBattle);
		Assert.True(LegendTutorial.SkipToEndStory);
		LegendTutorial.SkipToEndStory = false;

		SignIn("tutorial-3");
		TutorialManagerHelper.BuildTutorial();
		PickFirstCharacter();
		Assert.True(Host.RunUntil(() => Shows("UIStoryTutorialBox"), 10f));
		TellStory(1);
		Assert.True(Host.RunUntil(() => Shows("TutorialClick"), 5f));
		// Returning to the entry flow mid-tutorial removes its click guide, and signing in again
		// shows the server recorded no tutorial as finished.
		LegendRoot.GetInstance().GotoEnterGame();
		Host.Run(1f);
		Assert.False(Shows("TutorialClick"));
		SignIn("tutorial-3");
		LoadPlayer();
		Assert.Empty(GameData.GetInstance().finishedTutorials);
	}
}
