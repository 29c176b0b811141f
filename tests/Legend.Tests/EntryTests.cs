using System;
using System.IO;
using com.tellaren.legend.net.protocol;
using GameServer;
using Libra.Unity;
using quicksdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Network")]
public class EntryTests : TestGame
{
	/// <summary>
	/// xUnit makes a new instance for each test, and TestGame's constructor runs first, so every
	/// test starts from a full reset. The rules are already accepted and the entry flow runs up to
	/// its title scene.
	/// </summary>
	public EntryTests()
	{
		AcceptRules(true);
		StartGame(true);
	}

	/// <summary>
	/// Saved to the profile so the entry flow reads it. False brings up the rules screen, as the
	/// rules test waits for.
	/// </summary>
	private static void AcceptRules(bool accepted)
	{
		UserData.GetInstance().isAlreadyPopRule = accepted;
		UserData.GetInstance().SaveProfile();
	}

	private static void ToServerList()
	{
		// Fails the test unless the first server's entry is listed with "[button]" within
		// RunUntil's 15 seconds.
		WaitFor("UIServerList(Clone)/Server1 [button]");
	}

	/// <summary>
	/// Picking Character3 gives initCharacterId 10, which the naming test asserts.
	/// </summary>
	private static void NewPlayerPicksFirstCharacter()
	{
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		WaitFor("UICreatName/m_BtnEnterGame");
		Host.Type("UICreatName/m_InputName", "Hero");
		Click("UICreatName/m_BtnEnterGame");
		WaitFor("UISelectMainCharacter/Character3 [tap]");
		Click("UISelectMainCharacter/Character3");
		Click("UISelectMainCharacter/m_BtnEnterGame");
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Level_zhaohuan2_new"));
	}

	[Fact]
	public void UpdateAtLoginDownloadsANewerVersionWithItsProgressThenGoesStraightOn()
	{
		WaitFor("UIAssetsLoad/m_TxtProgress");
		// version.txt appears once the download finishes, and the unpacking list must then record
		// the zip as "ok".
		Assert.True(RunUntil(() => File.Exists(Application.persistentDataPath + "/assTest/version.txt")));
		ToServerList();
		Assert.Contains("1.000.zip,ok", File.ReadAllText(Application.persistentDataPath + "/assTestneedUncompress.txt"));

		LegendRoot.GetInstance().GotoEnterGame();
		// Stops at whichever screen shows first. Once the version is on disk, the asset-loading
		// screen must not be the one.
		Assert.True(RunUntil(() => Shows("UIServerList(Clone)/Server1") || Shows("UIAssetsLoad")));
		Assert.False(Shows("UIAssetsLoad"));
	}

	[Fact]
	public void SignInIsCheckedByTheAccountServerAndARefusalOffersARetry()
	{
		// The account server refuses the forged token. The login count is taken while the dialog
		// shows, so the retry adds exactly one more.
		Environment.SetEnvironmentVariable("LEGEND_TOKEN", "forged");
		WaitFor("UIDialog/Message \"帐号验证失败，请重新登录\"");
		int logins = QuickSDK.getInstance().calls.FindAll(c => c == "login").Count;
		Environment.SetEnvironmentVariable("LEGEND_TOKEN", null);
		Click("UIDialog/PositiveBtn");
		ToServerList();
		Assert.False(Shows("UIDialog"), Host.ListUI());
		Assert.Equal(logins + 1, QuickSDK.getInstance().calls.FindAll(c => c == "login").Count);
		Assert.Equal("100001", ConstantData.UID);
	}

	[Fact]
	public void ServerListChoiceMaintenanceNoticeAndBackToLogin()
	{
		ToServerList();
		Assert.True(Shows("UIServerList(Clone)/Server2/State \"维护中 10:00-12:00\""), Host.ListUI());
		Click("UIServerList(Clone)/Server2");
		WaitFor("UIRefreshArenaRivalDialog/m_TxtMsg \"该服务器正在维护中，请稍后再试\"");
		Click("UIRefreshArenaRivalDialog/m_BtnPositive");
		ToServerList();

		// Only calls after this count are searched at 281, so the "login" found there comes from
		// going back.
		int logins = QuickSDK.getInstance().calls.Count;
		Click("UIServerList(Clone)/BackBtn");
		Assert.False(Shows("UIServerList(Clone)"));
		ToServerList();
		Assert.Contains("login", QuickSDK.getInstance().calls.GetRange(logins, QuickSDK.getInstance().calls.Count - logins));

		Click("UIServerList(Clone)/Server1");
		WaitFor("UICreatName/m_BtnEnterGame");
		// Server 1 resolves to this test's game server, matching what Restart set.
		Assert.Equal("127.0.0.1:" + m_Game.Port, ConstantData.GameServerAddress);
		Assert.Equal(1, ConstantData.ServerId);
	}

	[Fact]
	public void NewPlayerNamesItselfAndPicksTheFirstCharacter()
	{
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		WaitFor("UICreatName/m_BtnEnterGame");
		// An empty name gives the hint. "ThirteenChars" has 13 letters, one over the limit in the
		// dialog.
		Click("UICreatName/m_BtnEnterGame");
		Assert.True(Shows("UICreatName/m_TxtHint \"请输入名字\""), Host.ListUI());
		Host.Type("UICreatName/m_InputName", "ThirteenChars");
		Click("UICreatName/m_BtnEnterGame");
		WaitFor("UIDialog/Message \"名字不能为空且不能超过12个字\"");
		Click("UIDialog/PositiveBtn");
		// Re-entering returns to the server list, where the helper begins.
		LegendRoot.GetInstance().GotoEnterGame();
		NewPlayerPicksFirstCharacter();
		Assert.Equal("Hero", GameData.GetInstance().playerName);
		Assert.Equal(10, GameData.GetInstance().Player.initCharacterId);
		Assert.Equal("Cleric", legend.battle.logic.CharacterReader.GetInstance().GetTable(10).name);
		Assert.Equal(1, GameData.GetInstance().Player.character[0].skill1Lv);
		Assert.Contains(QuickSDK.getInstance().calls, c => c.StartsWith("createRole ") && c.EndsWith(" Hero"));
	}

	[Fact]
	public void ReturningPlayerTicksTheRulesReachesTheTownSeesItselfOnTheBarOpensAScreenAndLogsOut()
	{
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		WaitFor("UICreatName/m_BtnEnterGame");
		// Edits the server's record before the game loads it, so the town shows these values.
		PPlayer player = m_Game.GetPlayer(ConstantData.UID);
		player.name = "Hero";
		player.initCharacterId = 10;
		player.lv = 3;
		player.exp = 120;
		player.playerFight.energy = 20;
		TutorialHandlers.Finished(player).Add((byte)TutorialType.DrawCard);

		AcceptRules(false);
		LegendRoot.GetInstance().GotoEnterGame();
		WaitFor("UIRuleInLogin/m_Tick [toggle off]");
		Click("UIRoot/UIRuleInLogin/m_BtnRule");
		Click("UIRoot/UIRuleInLogin/m_PanelDetial/m_BtnClosePanelDetail");
		Assert.False(Shows("用户协议"), Host.ListUI());
		Click("UIRoot/UIRuleInLogin/m_BtnStart");
		// Without the tick, Start leaves the rules screen up.
		Assert.True(Shows("UIRuleInLogin/m_BtnStart"));
		Click("UIRoot/UIRuleInLogin/m_Tick");
		Click("UIRoot/UIRuleInLogin/m_BtnStart");
		Assert.True(UserData.GetInstance().isAlreadyPopRule);
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == ConstantData.LEVEL_CITY), Host.ListUI());
		WaitFor("HUDCityStateBar/m_TxtLv \"3\"");
		Assert.True(Shows("HUDCityStateBar/m_TxtNickName \"Hero\"") && Shows("HUDCityStateBar/m_TxtExp \"120\"") && Shows("HUDCityStateBar/m_TxtMaxExp \"/300\""), Host.ListUI());
		// Fill equals 20/53 ≈ 0.377, compared to three decimal places.
		Assert.Equal(20f / 53f, GameObject.Find("UIRoot/HUDCityStateBar/m_ImgEnergy").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);

		// Pop-ups can open over several frames, so they are closed again on each frame until the
		// character button shows.
		Assert.True(RunUntil(() =>
		{
			CloseDailyPopUps();
			return Shows("HUDCityFunction/m_BtnCharacter [button]");
		}), Host.ListUI());
		Click("UIRoot/HUDCityStateBar/m_ContentRoot/HUDCityFunction/m_BtnCharacter");
		WaitFor("UICharacterList/m_BtnEsc");
		Assert.False(Shows("HUDCityStateBar"));

		Click("QuickSDK/Logout");
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == ConstantData.LoginScene));
		ToServerList();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void UCWrapperAndLoginTestScriptsRunAgainstTheStandIns()
	{
		UC.GameMain.GetInstance().ClickInitSdk();
		UC.GameMain.GetInstance().ClickLogin();
		UC.GameMain.GetInstance().ClickExitSdk();
		Assert.Equal(new[] { "initSDK 0", "login", "exitSDK" }, UCGameSdk.calls.GetRange(UCGameSdk.calls.Count - 3, 3).ToArray());

		AcceptRules(false);
		WaitFor("UIRuleInLogin/m_Tick");
		// The added test scripts run on the following frames, alongside the entry flow.
		new GameObject("LoginTest").AddComponent<FrLoginTest>();
		new GameObject("CompleteLoginTest").AddComponent<FrCompleteLoginTest>();
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		Assert.False(Shows("UIServerList(Clone)"));
		new GameObject("ServerListTest").AddComponent<TestServerList>();
		ToServerList();
		Click("UIServerList(Clone)/Server1");
		// Gives the server-list script a second of frames before the check.
		Host.Run(1f);
		Assert.False(Shows("UIServerList(Clone)"));
		Assert.Empty(Host.errors);
	}
}
