using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using com.tellaren.legend.net.protocol;
using DG.Tweening;
using GameServer;
using g.save;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as its player runs it, for the tests: the stand-in servers on free loopback ports (the
/// game's hosts reach the HTTP one as the proxy), a data folder of its own, the first scene (the Main
/// Camera with its LegendRoot) and the player signed in; and, before and after each test, a full reset:
/// every object goes, those kept with DontDestroyOnLoad too, and the game's singletons, as for a
/// player started anew.
/// </summary>
public abstract class TestGame : IDisposable
{
	private const BindingFlags k_Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// The game's process-wide state, whose static fields all start empty. Statics that hold an engine
	/// object alone (LegendRoot's, the UI root's, the audio's) are not here: a destroyed one is null.
	/// </summary>
	private static readonly Type[] s_Singletons =
	{
		typeof(NetworkManager), typeof(GameData), typeof(UserData), typeof(PlayerData), typeof(BattleOriginalInfo),
		typeof(TutorialManager), typeof(TutorialManagerHelper), typeof(LegendTutorial), typeof(TapObjectScript),
		typeof(MouseCameraScript), typeof(LogicAnnouncementList), typeof(LogicBanner), typeof(UIDrawCardBase),
		typeof(FileUpdateManager), typeof(TimeUtil), typeof(QKHandle), typeof(ExternMsgCallback), typeof(quicksdk.QuickSDK),
	};

	protected readonly GameSocketServer m_Game = new GameSocketServer(0);
	protected readonly HttpServer m_Http;
	protected GameObject m_Camera;
	private static readonly string s_DataRoot = Path.Combine(AppContext.BaseDirectory, "test-data");
	private readonly string m_DataDir = Path.Combine(s_DataRoot, Guid.NewGuid().ToString("N"));
	private static readonly IWebProxy s_Proxy = HttpClient.DefaultProxy;
	private static readonly IWebProxy s_WebProxy = WebRequest.DefaultWebProxy;

	/// <summary>
	/// The data folders of the last run go; those of this run stay until the next, as the game's
	/// download and unpacking threads may outlive a test.
	/// </summary>
	static TestGame()
	{
		if (Directory.Exists(s_DataRoot))
		{
			Directory.Delete(s_DataRoot, true);
		}
	}

	protected TestGame()
	{
		m_Game.Start();
		m_Http = new HttpServer(0, m_Game);
		m_Http.Start();
		Restart();
	}

	/// <summary>
	/// The process reset for a player started anew, on this test's servers and data folder.
	/// </summary>
	protected void Restart()
	{
		Reset();
		Environment.SetEnvironmentVariable("LEGEND_DATA_DIR", m_DataDir);
		UseDataDir();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + m_Http.Port);
		WebRequest.DefaultWebProxy = HttpClient.DefaultProxy;
		ConstantData.ServerId = 1;
		ConstantData.GameServerAddress = "127.0.0.1:" + m_Game.Port;
	}

	public virtual void Dispose()
	{
		Reset();
		m_Http.Stop();
		m_Game.Stop();
	}

	/// <summary>
	/// The connection closed, every object destroyed, the game's singletons and flags cleared, no
	/// proxy and the settings of the tests unset.
	/// </summary>
	public static void Reset()
	{
		NetworkManager.GetHandler().CloseConection();
		HttpClient.DefaultProxy = s_Proxy;
		WebRequest.DefaultWebProxy = s_WebProxy;
		Environment.SetEnvironmentVariable("LEGEND_DATA_DIR", null);
		Environment.SetEnvironmentVariable("LEGEND_TOKEN", null);
		DOTween.KillAll();
		Host.ResetAll();
		foreach (Type type in s_Singletons)
		{
			foreach (FieldInfo f in type.GetFields(k_Statics))
			{
				if (f.IsLiteral)
				{
					continue;
				}
				if (f.IsInitOnly)
				{
					f.FieldType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(f.GetValue(null), null);
				}
				else
				{
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			}
		}
		// LIBWWW makes its request host once, when the type is first used.
		GameObject www = new GameObject("WWW");
		typeof(LIBWWW).GetField("k_WWWScript", k_Statics).SetValue(null, www.AddComponent<LIBWWW.WWWProcess>());
		ConstantData.UID = string.Empty;
		UseDataDir();
	}

	/// <summary>
	/// The game's save paths follow the data folder, as they do when the game starts.
	/// </summary>
	private static void UseDataDir()
	{
		ConstantData.LoginConfigPath = Application.persistentDataPath + "/LoginConfig/";
		SaveDataByKeyValue.SetSavePath(Application.persistentDataPath + "/SaveData/");
	}

	/// <summary>
	/// The first scene, with more components on the camera if asked, run until LegendRoot begins the
	/// entry flow; unless entry, that flow is stopped there and the tables loaded, else it runs until
	/// its title scene is loaded.
	/// </summary>
	protected void StartGame(bool entry, params Type[] cameraComponents)
	{
		m_Camera = new GameObject("Main Camera");
		m_Camera.tag = "MainCamera";
		m_Camera.AddComponent<Camera>();
		foreach (Type type in cameraComponents)
		{
			m_Camera.AddComponent(type);
		}
		m_Camera.AddComponent<LegendRoot>();
		Assert.True(RunUntil(() => LegendRoot.GetInstance() != null), Host.ListUI());
		if (!entry)
		{
			LegendRoot.GetInstance().SetMainLoop(new LIBObj());
			GameApp.GetInstance().InitConfig();
		}
		Assert.True(RunUntil(() => GameObject.Find("UITips") != null), Host.ListUI());
	}

	/// <summary>
	/// Connects as the user and loads the player the server keeps for it.
	/// </summary>
	protected static PPlayer SignIn(string uid)
	{
		ConstantData.UID = uid;
		NetworkManager.GetHandler().StartToConnect();
		return LoadPlayer();
	}

	protected static PPlayer LoadPlayer()
	{
		PPlayer old = GameData.GetInstance().Player;
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Assert.True(RunUntil(() => GameData.GetInstance().Player != old), Host.ListUI());
		return GameData.GetInstance().Player;
	}

	protected static bool Shows(string text)
	{
		return Host.ListUI().Contains(text);
	}

	/// <summary>
	/// Frames until the condition holds, within seconds of real time (replies and downloads come on threads).
	/// </summary>
	protected static bool RunUntil(Func<bool> done, float seconds = 15f)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end)
			{
				return false;
			}
			Host.Step();
			System.Threading.Thread.Sleep(2);
		}
		return true;
	}

	protected static void WaitFor(string text)
	{
		Assert.True(RunUntil(() => Shows(text)), Host.ListUI() + string.Join("\n", Host.errors));
	}

	protected static void Click(string path)
	{
		Host.Click(path);
		Host.Step();
	}

	/// <summary>
	/// A click on the next frame, then 0.6 s of frames for the screen it opens to settle.
	/// </summary>
	protected static void ClickAndSettle(string path)
	{
		Host.Step();
		Host.Click(path);
		Host.RunUntil(() => false, 0.6f);
	}

	/// <summary>
	/// Closes those of the town's daily pop-ups that show (the sign-in and its reward, the quests when
	/// the sign-in is closed before its reward comes, announcements, banners), as a player does.
	/// </summary>
	protected static void CloseDailyPopUps()
	{
		foreach (string close in new[] { "UIIconConfirmDialog/PositiveBtn", "UI7Days/m_BtnEsc", "UIQuest/m_BtnEsc", "UIAnnouncementList/m_BtnEsc", "UIBanner/m_BtnEsc" })
		{
			if (Shows("UIRoot/" + close))
			{
				Click("UIRoot/" + close);
			}
		}
	}

	/// <summary>
	/// The objects on LegendRoot's stack.
	/// </summary>
	protected static List<LIBObj> Objs()
	{
		return (List<LIBObj>)typeof(LIBRoot).GetField("m_Objs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LegendRoot.GetInstance());
	}
}
