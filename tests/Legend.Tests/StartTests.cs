/*
 * Runs the client start and its shared UI plumbing against the test server. This covers the path
 * through the review list and config into the title scene, the LegendRoot dialog helpers, the
 * loading spinner and its timeout, the rolling message, and a close sent by the server. Both
 * failure paths end in a dialog whose button replaces the private logicEnterGame object. GetEntry
 * reads that field by reflection, so a changed reference shows a new entry flow started.
 */
using System.Collections.Generic;
using System.IO;
using g.net;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using SimpleFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Network")]
public class StartTests : TestGame
{
	private string ReviewFile
	{
		// The review list file under the root the test HTTP server serves, which one fact
		// rewrites.
		get { return Path.Combine(m_Http.root, "china_release", "review_v.txt"); }
	}

	public StartTests()
	{
		// Each fact calls StartGame itself, so the review fact can change the file before the
		// start reads it.
		ConstantData.UID = "start-1";
	}

	private static void Connect()
	{
		NetworkManager.GetHandler().StartToConnect();
		// The always-false condition makes this wait the full half second of host time for the
		// connection.
		Host.RunUntil(() => false, 0.5f);
	}

	[Fact]
	public void StartsThroughReviewListAndConfigIntoTheTitle()
	{
		StartGame(true);

		Assert.False(AppConst.IsReviewServer);
		Assert.Equal(0, (int)GameData.GetInstance().GetImageUrlJason["showlog"]);
		Assert.Equal("Loading_donghua", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(1.4f, Time.timeScale);
		MainLoginAnimation title = GameObject.Find("UITips").GetComponent<MainLoginAnimation>();
		Assert.True(Host.RunUntil(() => title.tipsImg2.gameObject.activeInHierarchy, 5f));
		Assert.True(title.bg.gameObject.activeSelf);
		Assert.True(Shows("UITips/skipBtn [button]"), Host.ListUI());
	}

	[Fact]
	public void ReviewListNamingThisVersionGoesToTheReviewServer()
	{
		string official = File.ReadAllText(ReviewFile);
		// Listing this build's VERSION after another entry sends the start to the review server.
		// finally puts the original text back even if the start throws, so later facts see the
		// official list.
		File.WriteAllText(ReviewFile, "1.07," + ConstantData.VERSION);
		try
		{
			StartGame(true);
		}
		finally
		{
			File.WriteAllText(ReviewFile, official);
		}
		Assert.True(AppConst.IsReviewServer);
	}

	[Fact]
	public void DialogsShowTheirTextAndButtonsAndCloseOnAClick()
	{
		StartGame(true);
		LegendRoot root = LegendRoot.GetInstance();
		List<byte> clicks = new List<byte>();

		// 7 is passed as the dialog id. The callback receives the pressed button, 0 for negative
		// and 1 for positive, and the clicks list records each one.
		root.PopQueryDialog("query?", (dialog, btn, id) => { clicks.Add(btn); dialog.Cancel(); }, 7);
		Host.Step();
		Assert.True(Shows("UIDialog/Message \"query?\""), Host.ListUI());
		Assert.True(Shows("UIDialog/PositiveBtn [button] \"确定\""), Host.ListUI());
		Assert.True(Shows("UIDialog/NegativeBtn [button] \"取消\""), Host.ListUI());
		Host.Click("UIDialog/NegativeBtn");
		Host.Step();
		Assert.Equal(new byte[] { 0 }, clicks.ToArray());
		Assert.False(Shows("query?"));

		root.PopConfirmDialog("confirm!");
		Host.Step();
		Assert.False(Shows("NegativeBtn"));
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		Assert.False(Shows("confirm!"));

		bool called = false;
		// This overload runs its action only for the positive button.
		root.PopQueryDialog("sure?", () => called = true);
		Host.Step();
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		Assert.True(called);

		root.PopConfirmIconDialog("Rewards", "you got", new List<IconView>(), null, (dialog, btn, id) => { clicks.Add(btn); dialog.Cancel(); }, "Take");
		Host.Step();
		Assert.True(Shows("UIIconConfirmDialog/Title \"Rewards\""), Host.ListUI());
		Assert.True(Shows("UIIconConfirmDialog/PositiveBtn [button] \"Take\""), Host.ListUI());
		Assert.False(Shows("UIIconConfirmDialog/NegativeBtn"));
		Host.Click("UIIconConfirmDialog/PositiveBtn");
		Host.Step();
		Assert.Equal(1, clicks[clicks.Count - 1]);
		Assert.False(Shows("UIIconConfirmDialog"));

		root.PopUserDefinedDialog(new LogicRefreshArenaRivalDialog("notice"), (dialog, btn, id) => { clicks.Add(btn); dialog.Cancel(); });
		Host.Step();
		Assert.True(Shows("UIRefreshArenaRivalDialog/m_TxtMsg \"notice\""), Host.ListUI());
		Host.Click("UIRefreshArenaRivalDialog/m_BtnPositive");
		Host.Step();
		Assert.False(Shows("notice"));
		// The positive buttons of the icon dialog and the arena dialog both report 1, which
		// appends to the negative 0 recorded first.
		Assert.Equal(new byte[] { 0, 1, 1 }, clicks.ToArray());
	}

	[Fact]
	public void SpinnerFollowsPendingRequestsAndItsTimeoutReturnsToTheEntryFlow()
	{
		StartGame(true);
		Connect();
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Assert.NotNull(UIRootScript.SearchUI("UILoading"));
		Assert.True(Host.RunUntil(() => UIRootScript.SearchUI("UILoading") == null, 10f));

		// With the server stopped, the request gets no answer. After TIMEOUT plus a second the
		// spinner closes and the timeout dialog shows.
		m_Game.Stop();
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Host.Run(UILegendLoading.TIMEOUT + 1f);
		Assert.Null(UIRootScript.SearchUI("UILoading"));
		Assert.True(Shows("UIDialog/Message \"网络连接超时，请重新进入游戏\""), Host.ListUI());
		// The entry is read before the click so the reference comparison after it proves a new
		// entry flow replaced the old one.
		LIBObj entry = GetEntry();
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		Assert.False(Shows("网络连接超时"));
		Assert.NotSame(entry, GetEntry());
	}

	[Fact]
	public void RollingMessageScrollsAndAServerCloseReturnsToTheEntryFlow()
	{
		StartGame(true);
		Connect();
		m_Game.PushRollingMessage("hello all");
		Assert.True(Host.RunUntil(() => Shows("UIRollMsg/Text \"hello all\""), 5f));
		Text text = UIRootScript.SearchUI("UIRollMsg").transform.Find("Text").GetComponent<Text>();
		float x = text.rectTransform.anchoredPosition.x;
		Host.Run(0.5f);
		// The text scrolls left: its x decreases within half a second, and the message is gone
		// within 30 seconds.
		Assert.True(text.rectTransform.anchoredPosition.x < x);
		Assert.True(Host.RunUntil(() => !Shows("hello all"), 30f));

		LIBObj entry = GetEntry();
		// Pushing the socket close code from the server side brings up the disconnect dialog.
		m_Game.Push(GSocketConnection.CLOSE_CODE, 3);
		Assert.True(Host.RunUntil(() => Shows("UIDialog/Message \"与服务器的连接已断开，请重新登录\""), 5f));
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		Assert.False(Shows("与服务器的连接已断开"));
		Assert.NotSame(entry, GetEntry());
	}

	/// <summary>
	/// Reads LegendRoot's private logicEnterGame field by name, so renaming that field breaks these
	/// facts at run time.
	/// </summary>
	private static LIBObj GetEntry()
	{
		return (LIBObj)typeof(LegendRoot).GetField("logicEnterGame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LegendRoot.GetInstance());
	}
}
