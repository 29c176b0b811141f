/*
 * Exercises the UI framework on its own, with no game server. It covers screens stacked on LIBRoot
 * with pop-ups and focus, swapping the main loop for a level, and alert dialogs. It also covers
 * ComIconLayoutGroup with its filter, sort, padding and selection hooks. Small subclasses record
 * their lifecycle calls into the static s_Log, which tests compare against exact expected orders.
 * TestGame.Reset runs on construction and on disposal. The constructor steps one frame after
 * creating LIBRoot, so the root is set up before any screen is activated.
 */
using System;
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FrameworkTests : IDisposable
{
	/// <summary>
	/// Static so that the nested screen and level classes, which hold no test reference, can write
	/// to it; the constructor clears it for each test.
	/// </summary>
	private static readonly List<string> s_Log = new List<string>();
	private readonly LIBRoot m_Root;

	public FrameworkTests()
	{
		TestGame.Reset();
		s_Log.Clear();
		m_Root = new GameObject("Main Camera").AddComponent<LIBRoot>();
		Host.Step();
	}

	public void Dispose()
	{
		TestGame.Reset();
	}

	public class TestScreenView : MonoBehaviour
	{
	}

	/// <summary>
	/// A screen whose prefab is UI/Test plus its name. GetPop decides whether it overlays the
	/// screen below or hides it, and updates counts the OnUpdate calls.
	/// </summary>
	private class TestScreen : LIBUnityUIObj<TestScreenView>
	{
		private readonly string m_Name;
		private readonly bool m_Pop;
		public int updates;

		public TestScreen(string name, bool pop)
		{
			m_Name = name;
			m_Pop = pop;
		}

		public TestScreenView View
		{
			get { return UIScript; }
		}

		public void Close()
		{
			Finish();
		}

		protected override bool GetPop()
		{
			return m_Pop;
		}

		protected override void OnCreate()
		{
			base.OnCreate();
			s_Log.Add(m_Name + " create");
			SetPrefab("UI/Test/" + m_Name);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			s_Log.Add(m_Name + " destroy");
		}

		protected override void OnUpdate()
		{
			updates++;
		}

		protected override void OnGetFocus()
		{
			s_Log.Add(m_Name + " focus");
		}

		protected override void OnLoseFocus()
		{
			s_Log.Add(m_Name + " lose");
		}
	}

	/// <summary>
	/// Logs each stage of loading Level_test from its asset bundle so a test can check their order.
	/// </summary>
	private class TestLevel : ComLevelObj
	{
		protected override void OnCreate()
		{
			s_Log.Add("level create");
			LoadLevelByAssetbundle("Level_test");
		}

		protected override void OnPreloadResource()
		{
			s_Log.Add("level preload");
		}

		protected override void OnLevelLoadFinish()
		{
			s_Log.Add("level finish");
		}
	}

	/// <summary>
	/// Builds the dialog from a test prefab, fills its title and message, and binds Positive and
	/// Negative through SetupButton; OnCancel closes that same prefab instance.
	/// </summary>
	private class TestDialogView : DialogView
	{
		private GameObject m_UI;

		protected override void OnShow()
		{
			m_UI = UIRootPlayerScript.PlayOpenUI("UI/Test/Dialog");
			m_UI.transform.Find("Title").GetComponent<Text>().text = GetTitle();
			m_UI.transform.Find("Message").GetComponent<Text>().text = GetMessage();
			SetupButton(m_UI.transform.Find("Positive").GetComponent<Button>(), true);
			SetupButton(m_UI.transform.Find("Negative").GetComponent<Button>(), false);
		}

		protected override void OnCancel()
		{
			UIRootPlayerScript.PlayCloseUI(m_UI);
		}
	}

	/// <summary>
	/// Shows obj as text, or "-" when obj is null, as it is for the padding icons that IconRules
	/// creates.
	/// </summary>
	private class TextIcon : IconView
	{
		public TextIcon(object o)
		{
			obj = o;
		}

		public override void OnView()
		{
			comIcon.GetComponent<Text>().text = obj == null ? "-" : obj.ToString();
		}
	}

	/// <summary>
	/// One object serves all four layout hooks. An icon for which IsFilter returns true is dropped,
	/// so "b" never shows. Sort reverses in place. GetMinIconCount pads the layout to 5 with blank
	/// TextIcons. UpdateIconView records how many entries it was given.
	/// </summary>
	private class IconRules : ComIconLayoutGroup.IFilterHandler, ComIconLayoutGroup.ISortHandler, ComIconLayoutGroup.ISupplementalIcon, ComIconLayoutGroup.IUpdateHandler
	{
		public int updated;

		public bool IsFilter(IconView iconView)
		{
			return (string)iconView.obj == "b";
		}

		public List<IconView> Sort(List<IconView> list)
		{
			list.Reverse();
			return list;
		}

		public int GetMinIconCount()
		{
			return 5;
		}

		public IconView CreateSupplementalIcon()
		{
			return new TextIcon(null);
		}

		public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
		{
			updated = dic.Count;
		}
	}

	private static ComIconLayoutGroup OpenLayout()
	{
		return UIRootPlayerScript.PlayOpenUI("UI/Test/List").transform.Find("Layout").GetComponent<ComIconLayoutGroup>();
	}

	private static bool Shown(string path)
	{
		// Paths are relative to UIRoot, where opened prefabs are placed.
		return Host.FindByPath("UIRoot/" + path) != null;
	}

	[Fact]
	public void PopUpOverAScreenTakesTheFocusAndGivesItBackWhenItCloses()
	{
		TestScreen town = new TestScreen("Town", false);
		TestScreen pop = new TestScreen("Pop", true);
		pop.onObjDestroy = () => s_Log.Add("pop closed");
		m_Root.ActiveObj(town);
		m_Root.ActiveObj(pop);
		Host.Step();
		// Activating the pop-up takes focus from the town first, yet both stay visible; a single
		// step updates each screen once.
		Assert.Equal(new[] { "Town create", "Town focus", "Town lose", "Pop create", "Pop focus" }, s_Log);
		Assert.True(Shown("Town") && Shown("Pop"));
		Assert.Equal(1, town.updates);
		Assert.Equal(1, pop.updates);

		s_Log.Clear();
		// Closing runs within the call: the pop-up is destroyed, its onObjDestroy callback fires,
		// then focus returns to the town. The view reference stays set, but the object leaves the
		// hierarchy only on the next step. The closed screen gets no further updates.
		pop.Close();
		Assert.Equal(new[] { "Pop destroy", "pop closed", "Town focus" }, s_Log);
		Assert.False(pop.IsCreate());
		Assert.NotNull(pop.View);
		Host.Step();
		Assert.False(Shown("Pop"));
		Assert.Equal(1, pop.updates);
		Assert.Equal(2, town.updates);
	}

	[Fact]
	public void AScreenHidesWhatLiesBelowUntilItCloses()
	{
		TestScreen town = new TestScreen("Town", false);
		TestScreen pop = new TestScreen("Pop", true);
		TestScreen bag = new TestScreen("Bag", false);
		m_Root.ActiveObj(town);
		m_Root.ActiveObj(pop);
		m_Root.ActiveObj(bag);
		m_Root.ActiveObj(bag);
		// A non-pop screen hides everything below it. The second ActiveObj of the same screen adds
		// no prefab, leaving three rather than four.
		Assert.True(Shown("Bag"));
		Assert.False(Shown("Town") || Shown("Pop"));
		Assert.Equal(3, UIRootPlayerScript.GetCurrentPrefabListCount());

		// Cancelling twice destroys the bag once and shows both lower screens again.
		m_Root.CancelObj(bag);
		m_Root.CancelObj(bag);
		Assert.True(Shown("Town") && Shown("Pop"));
		Assert.Equal(1, s_Log.FindAll(e => e == "Bag destroy").Count);
	}

	[Fact]
	public void MainLoopSwapClosesAllAndLoadsTheLevelKeepingTheRoots()
	{
		TestScreen town = new TestScreen("Town", false);
		TestScreen pop = new TestScreen("Pop", true);
		town.onObjDestroy = () => s_Log.Add("town closed");
		m_Root.ActiveObj(town);
		m_Root.ActiveObj(pop);
		s_Log.Clear();
		m_Root.SetMainLoop(new TestLevel());
		// SetMainLoop closes open screens from the top down, firing each screen's callback, and
		// only then creates the level, all within the call.
		Assert.Equal(new[] { "Pop destroy", "Town destroy", "town closed", "level create" }, s_Log);
		Assert.False(town.IsCreate() || pop.IsCreate());

		// The level loads over later frames, with preload logged directly before finish. The root
		// and UIRoot outlive the scene change.
		Assert.True(Host.RunUntil(() => s_Log.Contains("level finish"), 5f));
		Assert.Equal("level preload", s_Log[s_Log.Count - 2]);
		Assert.Equal("Level_test", SceneManager.GetActiveScene().name);
		Assert.True(m_Root != null);
		Assert.NotNull(Host.FindByPath("UIRoot"));
	}

	[Fact]
	public void DialogShowsItsTextsAndButtonsAndAClickCallsBackAndCloses()
	{
		List<string> clicks = new List<string>();
		// which is the button, 1 for positive and 0 for negative as the asserts below show. id is
		// the dialog id, or -1 when none was set. Calling Cancel is what closes the dialog.
		Action<AlertDialog, byte, int> onClick = (dialog, which, id) =>
		{
			clicks.Add(which + "/" + id);
			dialog.Cancel();
		};
		AlertDialogBuilder query = m_Root.BuildAlertDialog();
		query.SetNagetiveBtn("No").SetPositiveBtn("Yes").SetView(new TestDialogView()).SetTitle("Title")
			.SetMessage("Sure?").SetDialogId(7).SetClickListener(onClick).Launch();
		string ui = Host.ListUI();
		Assert.Contains("UIRoot/Dialog/Title \"Title\"", ui);
		Assert.Contains("UIRoot/Dialog/Message \"Sure?\"", ui);
		Assert.Contains("UIRoot/Dialog/Positive [button] \"Yes\"", ui);
		Assert.Contains("UIRoot/Dialog/Negative [button] \"No\"", ui);
		Host.Click("UIRoot/Dialog/Positive");
		Assert.Equal(new[] { "1/7" }, clicks);
		Assert.False(query.IsCreate());
		Host.Step();
		Assert.False(Shown("Dialog"));

		AlertDialogBuilder confirm = m_Root.BuildAlertDialog();
		// An empty positive text leaves the positive button out, so only the negative button can
		// answer.
		confirm.SetNagetiveBtn("Close").SetPositiveBtn(string.Empty).SetView(new TestDialogView())
			.SetMessage("Done").SetClickListener(onClick).Launch();
		Assert.False(Shown("Dialog/Positive"));
		Host.Click("UIRoot/Dialog/Negative");
		Assert.Equal(new[] { "1/7", "0/-1" }, clicks);
		Assert.False(confirm.IsCreate());
	}

	[Fact]
	public void LayoutBuildsFilteredSortedPaddedIconsAndSingleSelectKeepsOneAcceptedIcon()
	{
		ComIconLayoutGroup layout = OpenLayout();
		IconRules rules = new IconRules();
		List<string> taps = new List<string>();
		ComSingleSelect select = ComSelect.Build<ComSingleSelect>(layout.gameObject, true);
		select.onSelect = view =>
		{
			taps.Add((string)view.obj);
			return (string)view.obj != "c";
		};
		layout.SetSelectHandler(select);
		layout.SetFilterHandler(rules);
		layout.SetSortHandler(rules);
		layout.SetSupplementalIcon(rules);
		layout.SetUpdateHandler(rules);
		// Of a, b, c and d, the filter drops b and the sort reverses the rest to d, c, a. Items 3
		// and 4 are blank padding without a tap handler, and the update hook sees only the 3 real
		// icons.
		layout.SetIconData(new List<IconView> { new TextIcon("a"), new TextIcon("b"), new TextIcon("c"), new TextIcon("d") });
		layout.Build();
		string ui = Host.ListUI();
		Assert.Contains("List/Layout/Item0 \"d\" [tap]", ui);
		Assert.Contains("List/Layout/Item1 \"c\" [tap]", ui);
		Assert.Contains("List/Layout/Item2 \"a\" [tap]", ui);
		Assert.Contains("List/Layout/Item4 \"-\"\n", ui);
		Assert.Equal(new[] { "d", "c", "a" }, layout.sortedIconViewList.ConvertAll(v => (string)v.obj));
		Assert.Equal(3, rules.updated);

		// onSelect refuses c, so tapping Item1 selects nothing. d is then selected, and tapping a
		// moves the single selection off d. Item3 is padding, so its tap does not reach onSelect
		// and taps stays c, d, a.
		Host.Click("List/Layout/Item1");
		Assert.False(Shown("List/Layout/Item1/Select"));
		Host.Click("List/Layout/Item0");
		Assert.True(Shown("List/Layout/Item0/Select"));
		Host.Click("List/Layout/Item2");
		Host.Click("List/Layout/Item3");
		Assert.False(Shown("List/Layout/Item0/Select"));
		Assert.True(Shown("List/Layout/Item2/Select"));
		Assert.Equal(new[] { "c", "d", "a" }, taps);

		// The layout is rebuilt with two items and no padding. With true as the second argument,
		// the Item0 object is reused and Item2 is gone; with false, Item0 is a new object.
		GameObject first = Host.FindByPath("UIRoot/List/Layout/Item0");
		layout.SetSupplementalIcon(null);
		layout.SetIconData(new List<IconView> { new TextIcon("x"), new TextIcon("y") });
		layout.Build(true, true);
		Assert.Same(first, Host.FindByPath("UIRoot/List/Layout/Item0"));
		Assert.False(Shown("List/Layout/Item2"));
		layout.Build(true, false);
		Assert.NotSame(first, Host.FindByPath("UIRoot/List/Layout/Item0"));
	}
}

[Collection("Tables")]
public class MultiItemSelectTests : IDisposable
{
	public void Dispose()
	{
		TestGame.Reset();
	}

	private class ItemIcon : IconView
	{
		public ItemIcon(BaseTxtItemData item)
		{
			obj = item;
		}
	}

	[Fact]
	public void TapsCountUpToTheHeldNumberWithinTheLimitAndAFullItemReturnsToZero()
	{
		// The item tables are loaded with Chinese text before any item data is created.
		TestGame.Reset();
		LocalizationManager.GetInstance().SetLanguage(SystemLanguage.ChineseSimplified);
		GameApp.GetInstance().InitConfig();
		// Two awaken stones and one sword, so the stone can be counted up to 2 and the sword only
		// to 1.
		BaseTxtItemData stone = BaseTxtItemData.Create(ConstantData.KAKUSEI_STONE_ID, 2);
		BaseTxtItemData sword = BaseTxtItemData.Create(1001, 1, true);
		ComIconLayoutGroup layout = UIRootPlayerScript.PlayOpenUI("UI/Test/Bag").transform.Find("Layout").GetComponent<ComIconLayoutGroup>();
		ComMultiTxtItemSelect select = ComSelect.Build<ComMultiTxtItemSelect>(layout.gameObject, true);
		select.selectLimit = 1;
		int finished = 0;
		select.onIncludeFinish = () => finished++;
		layout.SetSelectHandler(select);
		layout.SetIconData(new List<IconView> { new ItemIcon(stone), new ItemIcon(sword) });
		layout.Build();

		// Two taps count the stone up to the 2 held, and with selectLimit 1 the sword cannot join.
		// A further tap on the full stone keeps it at 2; by then onIncludeFinish has fired twice.
		Host.Click("Bag/Layout/Item0");
		Host.Click("Bag/Layout/Item0");
		Host.Click("Bag/Layout/Item1");
		Assert.Contains("Bag/Layout/Item0/Select \"2\"", Host.ListUI());
		Assert.Null(Host.FindByPath("UIRoot/Bag/Layout/Item1/Select"));
		Assert.Equal(2, select.GetIncludedCount()[stone]);
		Assert.False(select.GetIncludedCount().ContainsKey(sword));
		Host.Click("Bag/Layout/Item0");
		Assert.Equal(2, finished);

		// With enableReturnToZero, a tap on the full stone empties the selection, which frees the
		// single slot for the sword.
		select.enableReturnToZero = true;
		Host.Click("Bag/Layout/Item0");
		Assert.Empty(select.GetIncludedCount());
		Assert.Null(Host.FindByPath("UIRoot/Bag/Layout/Item0/Select"));
		Host.Click("Bag/Layout/Item1");
		Assert.Equal(1, select.GetIncludedCount()[sword]);
		Assert.Equal(4, finished);
	}
}
