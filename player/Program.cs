// The host's part of the Unity player: the first scene (the Main Camera with its LegendRoot, and an
// EventSystem), the frames, and the commands read from standard input, one a line.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
	private const float k_SettleSeconds = 0.5f;

	public static int Main(string[] args)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<LegendRoot>();
		new GameObject("EventSystem").AddComponent<EventSystem>();
		RunUntil(() => LegendRoot.GetInstance() != null, 10f);
		RunUntil(() => false, k_SettleSeconds);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				continue;
			}
			try
			{
				switch (parts[0])
				{
					case "screen":
						break;
					case "click":
					case "toggle":
						Host.Click(parts[1]);
						break;
					case "type":
						Host.Type(parts[1], parts.Length > 2 ? parts[2] : string.Empty);
						break;
					case "slide":
						Host.Slide(parts[1], float.Parse(parts[2]));
						break;
					case "wait":
						RunUntil(() => false, float.Parse(parts[1]));
						break;
					case "quit":
						Host.Quit();
						return 0;
					default:
						Console.WriteLine("commands: screen, click PATH, type PATH TEXT, toggle PATH, slide PATH VALUE, wait SECONDS, quit");
						continue;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + e.Message);
			}
			RunUntil(() => false, k_SettleSeconds);
			Show();
		}
		Host.Quit();
		return 0;
	}

	/// <summary>
	/// Frames of game time, sleeping a little in each so that network replies arrive.
	/// </summary>
	private static void RunUntil(Func<bool> done, float seconds)
	{
		float end = Time.unscaledTime + seconds;
		while (!done() && Time.unscaledTime < end)
		{
			Host.Step();
			Thread.Sleep(5);
		}
	}

	private static void Show()
	{
		foreach (Exception e in Host.errors)
		{
			Console.WriteLine("! " + e.GetType().Name + ": " + e.Message + (Environment.GetEnvironmentVariable("PLAYER_TRACE") != null ? "\n" + e.StackTrace : ""));
		}
		Host.errors.Clear();
		Console.WriteLine("--- " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Console.Write(Host.ListUI());
		Console.WriteLine("---");
	}
}
