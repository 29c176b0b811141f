/*
 * Drives the town's screens as a player does, against the test servers: each test starts the first
 * scene with the entry flow stopped and the tables loaded, then signs in a new user so the server
 * keeps nothing from another test. Open pushes a logic object onto LegendRoot and waits until its
 * text appears in Host's UI listing, whose lines pair an object path with its text or a state such
 * as [tap], [button] or [toggle on]. Assertions read that listing, the game's singletons,
 * Application.lastOpenedURL and PlayerPrefs.
 */
using System;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class TownTests : TestGame
{
	public TownTests()
	{
		StartGame(false);
		SignIn("town-" + Guid.NewGuid());
	}

	private static void Open(Libra.LIBObj obj, string text)
	{
		LegendRoot.GetInstance().ActiveObj(obj);
		WaitFor(text);
	}

	[Fact]
	public void AnnouncementsListOpenOneFollowItsLinkAndDontShowAgainIsKept()
	{
		Open(new LogicAnnouncementList(), "UIAnnouncementList/m_Layout/Item1/m_TxtName \"维护补偿\"");
		// Opening the list records a refresh time and the images of the announcements.
		Assert.NotEqual(0, UserData.GetInstance().lastRefreshAnnouncementTime);
		Assert.Contains("update_event.png", UserData.GetInstance().GetAnnouncementImgList());

		Host.Click("UIRoot/UIAnnouncementList/m_Layout/Item0");
		Assert.True(Host.RunUntil(() => Shows("新版本上线"), 5f), Host.ListUI());
		Assert.True(Shows("UIAnnouncement/m_TxtDate \"2026-12-01\""), Host.ListUI());
		// The detail's sixth content line, index 5, is its link; clicking it opens the URL.
		GameObject link = GameObject.Find("UIRoot/UIAnnouncement/m_LayoutContent").transform.GetChild(5).gameObject;
		Host.Click(Host.PathOf(link));
		Assert.Equal("http://www.game-announce.example/notes", Application.lastOpenedURL);
		Host.Click("UIRoot/UIAnnouncement/m_BtnEsc");
		Host.Step();
		Assert.False(Shows("新版本上线"));

		Host.Click("UIRoot/UIAnnouncementList/m_TglNeverShow");
		Host.Click("UIRoot/UIAnnouncementList/m_BtnEsc");
		Host.Step();
		Assert.True(LogicAnnouncementList.IsDisplayed);
		// Setting the flag true and reloading the profile shows the never-show toggle was saved as
		// false.
		UserData.GetInstance().showAnnouncementWhenLogin = true;
		UserData.GetInstance().LoadProfile();
		Assert.False(UserData.GetInstance().showAnnouncementWhenLogin);
		Assert.False(UserData.GetInstance().isAnotherDayAfterLastTimeToSetAnnouncement);
	}

	[Fact]
	public void BannersOfTheServerInACarouselTapFollowsTheLinkAndDontShowAgainIsSet()
	{
		NetworkManager.GetHandler().SendRequest(new BannerRequest());
		Assert.True(Host.RunUntil(() => GameData.GetInstance().bannerDataList.Count == 3, 5f));
		Open(new LogicBanner(), "UIBanner/m_ComBanner/m_BannerLayout/Item1 [tap]");
		// Three banners arrive, but the carousel gets no third item.
		Assert.False(Shows("m_BannerLayout/Item2"));
		Assert.True(Shows("m_PointLayout/Item0 [toggle on]"), Host.ListUI());
		// Picking the second dot turns the first off and moves the snap to index 1.
		Host.Click("UIRoot/UIBanner/m_ComBanner/m_PointLayout/Item1");
		Assert.True(Shows("m_PointLayout/Item0 [toggle off]"), Host.ListUI());
		Assert.Equal(1, GameObject.Find("UIRoot/UIBanner/m_ComBanner/m_ScrollRectHorizontalSnap").GetComponent<Libra.Unity.UI.ScrollRectHorizontalSnap>().Index);

		Host.Click("UIRoot/UIBanner/m_ComBanner/m_BannerLayout/Item1");
		Assert.Equal("http://www.game-announce.example/shop", Application.lastOpenedURL);
		// Unlike the announcement toggle, this one clears the flag at once, before the screen is
		// closed.
		Host.Click("UIRoot/UIBanner/m_TglNeverShow");
		Assert.False(UserData.GetInstance().showBannerWhenLogin);
		Host.Click("UIRoot/UIBanner/m_BtnEsc");
		Host.Step();
		Assert.True(LogicBanner.IsDisplayed);
		Assert.False(Shows("UIBanner"));
	}

	[Fact]
	public void SevenDaysTakesTodaysRewardOnceWithItsStampAndDialog()
	{
		Assert.False(GameData.GetInstance().IsGet7DayRewardToday());
		// Opening the screen claims today's reward by itself: the dialog shows, the day count
		// becomes 1 and gold reaches 1000.
		Open(new Logic7Days(), "UIIconConfirmDialog/Title \"签到奖励\"");
		Assert.True(Shows("UIIconConfirmDialog/Icons/Item0/Name \"觉醒石\""), Host.ListUI());
		Assert.True(GameData.GetInstance().IsGet7DayRewardToday());
		Assert.Equal(1, GameData.GetInstance().Get7Day());
		Assert.Equal(1000, GameData.GetInstance().Player.goldCoin);
		Transform days = Host.FindByPath("UIRoot/UI7Days/m_Com7DaysRewardList").transform;
		Assert.True(days.Find("Day1/m_ObjStamp").gameObject.activeSelf);
		Assert.False(days.Find("Day2/m_ObjStamp").gameObject.activeSelf);

		// A second opening claims nothing, and a direct request is answered with the
		// already-claimed message instead.
		Open(new Logic7Days(), "UI7Days");
		Host.Run(1f);
		Assert.Equal(1000, GameData.GetInstance().Player.goldCoin);
		NetworkManager.GetHandler().SendRequest(new SevenDayGetAwardRequest());
		Assert.True(Host.RunUntil(() => Shows("今天已经签到过了"), 5f), Host.ListUI());
	}

	[Fact]
	public void AServerCloseWithCode4ShowsTheNoticeWhoseLinkOpens()
	{
		// The server closes the connection with code 4, which brings a notice whose message text
		// is itself a link.
		m_Game.Push(g.net.GSocketConnection.CLOSE_CODE, 4);
		Assert.True(Host.RunUntil(() => Shows("UIRefreshArenaRivalDialog/m_TxtMsg"), 5f), Host.ListUI());
		Host.Click("UIRoot/UIRefreshArenaRivalDialog/m_TxtMsg");
		Assert.Equal("http://www.game-support.example/account", Application.lastOpenedURL);
		// Split gives one more part than the name occurs, so the count falls by one when the
		// notice's button goes, for example 3 parts before and 2 after.
		int shown = Host.ListUI().Split("m_BtnPositive").Length;
		Host.Click("UIRoot/UIRefreshArenaRivalDialog/m_BtnPositive");
		Host.Step();
		Assert.Equal(shown - 1, Host.ListUI().Split("m_BtnPositive").Length);
	}

	[Fact]
	public void StoryBoxShowsPortraitsAndTypesItsLines()
	{
		bool over = false;
		// Rows 239 to 241 give two lines, as in the table test; the callback marks the end of the
		// story.
		LegendRoot.GetInstance().PopStoryTutorialDialogBox(239, 241, () => over = true);
		Host.Step();
		GameObject box = GameObject.Find("UIRoot/UIStoryTutorialBox");
		Assert.Equal("1001", box.transform.Find("m_ImgAvatarLParent").GetChild(0).name.Replace("(Clone)", ""));
		// Lines are typed out, so at first only the first character shows.
		Assert.True(Host.RunUntil(() => Shows("m_TxtDialog \"初\""), 5f), Host.ListUI());
		// A Next click plus 0.2 s leaves the whole first line shown.
		Host.Click("UIRoot/UIStoryTutorialBox/m_BtnNext");
		Host.Run(0.2f);
		Assert.True(Shows("m_TxtDialog \"初入森林\""), Host.ListUI());
		// The next line's speaker, 1002, appears on the right and the left portrait is removed.
		Host.Click("UIRoot/UIStoryTutorialBox/m_BtnNext");
		Host.Step();
		Assert.Equal("1002", box.transform.Find("m_ImgAvatarRParent").GetChild(0).name.Replace("(Clone)", ""));
		Assert.Equal(0, box.transform.Find("m_ImgAvatarLParent").childCount);
		// After a second of typing the line is complete, so this Next ends the story and runs the
		// callback.
		Host.Run(1f);
		Host.Click("UIRoot/UIStoryTutorialBox/m_BtnNext");
		Host.Step();
		Assert.True(over);
	}

	[Fact]
	public void AKnownRedeemCodeGrantsItsGiftOnceOthersAreRefused()
	{
		// An unknown code is refused; the known one grants 10000 gold and 10 of item 16001 once,
		// and its second use is refused with gold unchanged.
		NetworkManager.GetHandler().SendRequest(new SubmitRedeemCodeRequest("NOSUCHCODE1"));
		Assert.True(Host.RunUntil(() => Shows("兑换码无效"), 5f), Host.ListUI());
		NetworkManager.GetHandler().SendRequest(new SubmitRedeemCodeRequest("LEGEND2026GIFT"));
		Assert.True(Host.RunUntil(() => GameData.GetInstance().Player.goldCoin == 10000, 5f));
		Assert.Equal(10, GameData.GetInstance().Player.items.Find(i => i.itemId == 16001).num);
		NetworkManager.GetHandler().SendRequest(new SubmitRedeemCodeRequest("LEGEND2026GIFT"));
		Assert.True(Host.RunUntil(() => Shows("兑换码已使用"), 5f), Host.ListUI());
		Assert.Equal(10000, GameData.GetInstance().Player.goldCoin);
	}

	[Fact]
	public void PlayerInfoShowsTheProfileKeepsTheSwitchesAndSendsOnlyALongEnoughRedeemCode()
	{
		// Frame rate, save-power file and push bits are preset, 5 being bits 1 and 4; opening the
		// screen with the file holding "1" sets the frame rate to 30.
		Application.targetFrameRate = -1;
		System.IO.File.WriteAllText(Application.persistentDataPath + "/savepower.txt", "1");
		PlayerPrefs.SetInt("push_setting", 5);
		Open(new LogicPlayerInfo(), "UIPlayerInfo/m_TxtPlayerLv \"1\"");
		Assert.True(Shows("UIPlayerInfo/m_TxtPlayerUID \"" + GameData.GetInstance().pid16 + "\""), Host.ListUI());
		Assert.Equal(30, Application.targetFrameRate);

		Host.Click("UIRoot/UIPlayerInfo/m_TglPush");
		Host.Click("UIRoot/UIPlayerInfo/m_PanelPush/m_BtnEnableGacha");
		Host.Click("UIRoot/UIPlayerInfo/m_PanelPush/m_BtnDisableEnergy");
		Host.Click("UIRoot/UIPlayerInfo/m_TglOpenSavePower");
		Host.Click("UIRoot/UIPlayerInfo/m_PanelSavePower/m_BtnEnableSavePower");
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("0", System.IO.File.ReadAllText(Application.persistentDataPath + "/savepower.txt"));
		Host.Click("UIRoot/UIPlayerInfo/m_TglSoundSetting");
		// Switching to the sound tab shows the save-power toggle off, and the music slider feeds
		// AudioManager's volume.
		Assert.True(Shows("UIPlayerInfo/m_TglOpenSavePower [toggle off]"), Host.ListUI());
		Host.Slide("UIRoot/UIPlayerInfo/m_PanelAudio/m_SliderMusic", 0.25f);
		Assert.Equal(0.25f, AudioManager.GetInstance().musicVolume);

		Host.Click("UIRoot/UIPlayerInfo/m_Redeem");
		Host.Step();
		// A code this short is stopped on the client with an error line; typing a long enough one
		// hides it, and sending it brings the reward dialog.
		Host.Type("UIRoot/UIPlayerInfo/m_PanelRedeem/mInputField", "SHORT");
		Host.Click("UIRoot/UIPlayerInfo/m_PanelRedeem/okBtn");
		Assert.True(Shows("m_PanelRedeem/errorInfoTxt"), Host.ListUI());
		Host.Type("UIRoot/UIPlayerInfo/m_PanelRedeem/mInputField", "LEGEND2026GIFT");
		Assert.False(Shows("m_PanelRedeem/errorInfoTxt"));
		Host.Click("UIRoot/UIPlayerInfo/m_PanelRedeem/okBtn");
		Assert.True(Host.RunUntil(() => Shows("UIIconConfirmDialog/Title \"兑换礼包\""), 5f), Host.ListUI());
		Assert.Equal(10000, GameData.GetInstance().Player.goldCoin);

		Host.Click("UIRoot/UIPlayerInfo/m_BtnOpenHelp");
		Assert.True(Shows("UIRule/m_ContentLayout/Item1/m_TxtTitle \"兑换码\""), Host.ListUI());
		Host.Click("UIRoot/UIPlayerInfo/m_BtnEsc");
		Host.Step();
		// Closing the screen saves the push bits: 5 became 2|4 = 6, bit 1 cleared and bit 2 set by
		// the two clicks.
		Assert.Equal(2 | 4, PlayerPrefs.GetInt("push_setting"));
	}

	[Fact]
	public void CollectionEventShowsPointsRankRulesAndTiersAndAReachedTierIsClaimedOnce()
	{
		NetworkManager.GetHandler().SendRequest(new SubmitRedeemCodeRequest("COLLECT2026ITEMS"));
		// The code grants 60 of item 99003, which the event counts as its points.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().GetItemTotalByTemplateId(99003) == 60, 5f));
		Open(new LogicCollectionActivity(), "UICollectionActivity/m_TxtRank \"1\"");
		Host.Step();
		Assert.True(Shows("UICollectionActivity/m_TxtNowHave \"60\""), Host.ListUI());
		Assert.True(Shows("UICollectionActivity/m_TxtAllHave \"60\""), Host.ListUI());

		Host.Click("UIRoot/UICollectionActivity/m_BtnRank");
		Assert.True(Host.RunUntil(() => Shows("UICollectionRank/m_Layout/Item0/m_TxtScore \"60\""), 5f), Host.ListUI());
		Host.Click("UIRoot/UICollectionRank/escBtn");
		Host.Click("UIRoot/UICollectionActivity/m_BtnRule");
		Host.Step();
		Assert.True(Shows("UICollectionRule/ruleItemParents/Item0/Text0 \"活动期间"), Host.ListUI());
		Host.Click("UIRoot/UICollectionRule/escBtn");

		Host.Click("UIRoot/UICollectionActivity/m_BtnAward");
		Host.Step();
		string tiers = "UIRoot/UICollectionRule/rewardParent/templateRankObj(Clone)";
		// The first tier needs 100 and has 60, so its receive button is disabled; the tier
		// addressed as [2] is claimed, granting 500 gold.
		Assert.True(Shows(tiers + "/m_TxtProgress \"60/100\""), Host.ListUI());
		Assert.True(Shows(tiers + "/m_BtnReceive [button disabled]"), Host.ListUI());
		Host.Click(tiers + "[2]/m_BtnReceive");
		Assert.True(Host.RunUntil(() => Shows("UIIconConfirmDialog/Title \"收集奖励\""), 5f), Host.ListUI());
		Assert.Equal(500, GameData.GetInstance().Player.goldCoin);
		Assert.True(Host.FindByPath(tiers + "[2]/m_ObjReceived").activeSelf);
		Assert.False(Shows(tiers + "[2]/m_BtnReceive"));

		// The weekly tab shows the same progress but no enabled receive button for that tier.
		Host.Click("UIRoot/UICollectionRule/weekRewardToggle");
		Assert.True(Shows(tiers + "[2]/m_TxtProgress \"60/100\""), Host.ListUI());
		Assert.False(Shows(tiers + "[2]/m_BtnReceive [button]"));
	}

	[Fact]
	public void TheDungeonSetsOffIntoItsSceneWhoseHUDLeadsBackToTheTown()
	{
		// Set-off loads the dungeon scene; its HUD's escape returns to the city scene, and the
		// dungeon HUD is gone.
		LegendRoot.GetInstance().GotoDungeon();
		WaitFor("UIDungeonStart/m_BtnSetOff [button]");
		Host.Click("UIRoot/UIDungeonStart/m_BtnSetOff");
		WaitFor("HUDDungeon/m_BtnEsc [button]");
		Assert.Equal("Level_dungeon", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Host.Click("UIRoot/HUDDungeon/m_BtnEsc");
		WaitFor("HUDCityFunction/m_BtnQuest [button]");
		Assert.Equal(ConstantData.LEVEL_CITY, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.False(Shows("HUDDungeon"));
	}
}
