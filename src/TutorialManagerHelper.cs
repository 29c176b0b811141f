using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity;

/// <summary>
/// Builds this game's tutorials for the player who enters, and keeps their progress: the finished
/// ones sent with the player's data, each new finish sent to the server. A tutorial waits for every
/// built tutorial of a lower id to finish; a tutorial type that this game builds none of counts as
/// finished.
/// </summary>
public static class TutorialManagerHelper
{
	public static readonly int[] BattleTeachTwoCharacter = new int[0];

	private static readonly List<TutorialType> s_Built = new List<TutorialType>();
	private static readonly HashSet<byte> s_Finished = new HashSet<byte>();
	private static readonly HashSet<byte> s_Running = new HashSet<byte>();

	/// <summary>
	/// The player the server sent, kept while a tutorial plays on a player of its own.
	/// </summary>
	public static PPlayer ServerPlayer;

	private class ProgressHandler : BaseTutorial.IHandler
	{
		public bool IsPreviousFinsh(byte tutorialId)
		{
			foreach (TutorialType type in s_Built)
			{
				if ((byte)type < tutorialId && !s_Finished.Contains((byte)type))
				{
					return false;
				}
			}
			return true;
		}

		public void StartTutorial(byte tutorialId)
		{
			s_Running.Add(tutorialId);
		}

		public void FinishTutorial(byte tutorialId)
		{
			s_Running.Remove(tutorialId);
			s_Finished.Add(tutorialId);
			NetworkManager.GetHandler().SendRequest(new SetTutorialRequest(tutorialId));
		}
	}

	public static void BuildTutorial()
	{
		ServerPlayer = GameData.GetInstance().Player;
		s_Finished.Clear();
		s_Running.Clear();
		s_Built.Clear();
		s_Finished.UnionWith(GameData.GetInstance().finishedTutorials);
		ProgressHandler handler = new ProgressHandler();
		foreach (LegendTutorial tutorial in new LegendTutorial[] { new DrawCardTutorial(), new DungeonTutorial(), new EnterDungonTutorial() })
		{
			s_Built.Add(tutorial.Type);
			if (!s_Finished.Contains((byte)tutorial.Type))
			{
				tutorial.SetHandler(handler);
				TutorialManager.GetInstance().AddTutorial(tutorial);
			}
		}
	}

	public static bool IsFinish(TutorialType type)
	{
		return !s_Built.Contains(type) || s_Finished.Contains((byte)type);
	}

	/// <summary>
	/// The template of the piece the Blacksmith tutorial forges.
	/// </summary>
	public const int SmithyLoot = 1001;

	public static bool IsTutorialRunning(TutorialType type)
	{
		return s_Running.Contains((byte)type);
	}

	/// <summary>
	/// The daily pop-ups of the town wait while a tutorial leads the player.
	/// </summary>
	public static bool IsCanPopSignIn()
	{
		return s_Running.Count == 0;
	}

	/// <summary>
	/// The equip walkthrough plays on a copy of the server's player.
	/// </summary>
	public static PPlayer BuildEquipmentPlayer()
	{
		PPlayer player = new PPlayer();
		player.copyfrom(ServerPlayer);
		return player;
	}
}
