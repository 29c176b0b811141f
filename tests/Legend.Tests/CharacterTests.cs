/*
 * Drives the character screens through the UI against a local game server. The server's
 * player-data handler seeds a fixed roster and bag on the first load. Each test opens the hero
 * list or a hero page and clicks by UI path. It then checks the visible text from Host.ListUI and
 * the client GameData that server replies update. Shows, StartGame, SignIn and m_Game come from
 * the TestGame base. The local Click and OpenPage add frame waits so the UI has settled before an
 * assertion reads it.
 */
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, so these tests never overlap with the
/// other Network classes.
/// </summary>
[Collection("Network")]
public class CharacterTests : TestGame
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test signs in with a fresh GUID-named
	/// account and starts from the seeded state rather than one an earlier test changed.
	/// </summary>
	public CharacterTests()
	{
		// The handler is registered before StartGame and SignIn, so it is in place when they run.
		// Seeding only while the roster is empty keeps a repeated data request from adding the
		// heroes and items a second time.
		m_Game.Register(GameServer.EntryHandlers.GET_PLAYER_DATA, (player, values) =>
		{
			if (player.character.Count == 0)
			{
				Seed(player);
			}
			return new object[] { 0, player };
		});
		StartGame(false);
		SignIn("char-" + Guid.NewGuid());
	}

	/// <summary>
	/// Knight (lv 10), Mage (lv 3) and a Paladin (plus 2) one awakening short of its second passive,
	/// with exp potions, skill books, shards, awaken stones and gold.
	/// </summary>
	private static void Seed(PPlayer player)
	{
		player.goldCoin = 20000;
		player.character.Add(Character(1, 1, 10, 0));
		player.character.Add(Character(2, 2, 3, 0));
		player.character.Add(Character(3, 5, 20, 2));
		player.items.Add(Item(11, 15001, 5));
		player.items.Add(Item(12, 17001, 6));
		player.items.Add(Item(13, 18005, 15));
		player.items.Add(Item(14, 16001, 3));
		player.items.Add(Item(15, 17004, 5));
	}

	/// <summary>
	/// Builds a hero record with zero exp and both skills at level 1; plus is cast to sbyte, so
	/// values outside -128..127 would wrap.
	/// </summary>
	private static PCharacter Character(int id, int characterId, int lv, int plus)
	{
		PCharacter c = new PCharacter();
		c.id = id;
		c.characterId = characterId;
		c.lv = lv;
		c.exp = 0;
		c.plus = (sbyte)plus;
		c.skill1Lv = 1;
		c.skill2Lv = 1;
		return c;
	}

	private static PItem Item(int id, int itemId, int num)
	{
		PItem p = new PItem();
		p.id = id;
		p.itemId = itemId;
		p.num = num;
		return p;
	}

	/// <summary>
	/// Hides the base Click. The condition never becomes true, so RunUntil always runs the full 0.3
	/// seconds, letting animations and replies from the click land before the next step.
	/// </summary>
	private static new void Click(string path)
	{
		Host.Click(path);
		Host.RunUntil(() => false, 0.3f);
	}

	/// <summary>
	/// Opens the hero list and clicks whichever of the first three entries carries the given name,
	/// since sort order decides where each hero sits. Two frames are stepped before the list is
	/// read. If no entry matches, the test fails with a dump of the visible UI.
	/// </summary>
	private static void OpenPage(string name)
	{
		LegendRoot.GetInstance().ActiveObj(new LogicCharacterEDUList());
		Host.Step();
		Host.Step();
		for (int i = 0; i < 3; i++)
		{
			if (Shows("m_CharacterLayout/Item" + i + "/Name \"" + name + "\""))
			{
				Click("UICharacterList/m_CharacterLayout/Item" + i);
				return;
			}
		}
		Assert.Fail(Host.ListUI());
	}

	[Fact]
	public void ListFiltersSortsAndPicksAHero()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicCharacterEDUList());
		Host.Step();
		// The default order puts the Paladin first and the Mage third among the three seeded
		// heroes.
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Name \"Paladin\""), Host.ListUI());
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item2/Name \"Mage\""), Host.ListUI());

		// Filter option 3 leaves the Mage at the top and removes the Paladin entirely; option 0
		// brings all heroes back before the sort is changed.
		Click("UICharacterList/m_ComCharFilterDropdown/Option3");
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Name \"Mage\""), Host.ListUI());
		Assert.False(Shows("\"Paladin\""));
		Click("UICharacterList/m_ComCharFilterDropdown/Option0");
		Click("UICharacterList/m_ComCharSortDropdown/Option2");
		Assert.True(Shows("UICharacterList/m_ComCharSortDropdown/m_Caption \"觉醒\""), Host.ListUI());
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Plus \"+2\""), Host.ListUI());

		// With the awakening sort the +2 Paladin is first, so Item1 is the Knight; its page shows
		// level 10 of a 60 cap, and its awaken page lists its own shards.
		Click("UICharacterList/m_CharacterLayout/Item1");
		Assert.True(Shows("UICharacterEDU/m_ComName/m_TxtName \"Knight\""), Host.ListUI());
		Assert.True(Shows("UICharacterEDU/m_TxtLv \"Lv.10/60\""), Host.ListUI());
		Click("UICharacterEDU/m_BtnPlusUp");
		Assert.True(Shows("UICharacterPlusUp/m_MaterialLayoutGroup/Item0/Name \"骑士碎片\""), Host.ListUI());
	}

	[Fact]
	public void LevelUpWithChosenItemsAndRefusalWithoutItems()
	{
		OpenPage("Mage");
		Click("UICharacterEDU/m_BtnLevelUp");
		Click("UICharacterLevelUp/m_BtnConfirm");
		// Confirming with no item chosen is refused with a dialog that must be dismissed before
		// choosing.
		Assert.True(Shows("UIDialog/Message \"请选择培养道具\""), Host.ListUI());
		Click("UIDialog/PositiveBtn");

		// Each tap adds one potion. Two taps take the Mage from 0 to 200 of 300 exp, still at
		// level 3. A third tap reaches 300, which on confirm lifts it to level 4 with exp back at
		// 0 of 400.
		Click("UICharacterLevelUp/m_ItemLayout/Item0");
		Click("UICharacterLevelUp/m_ItemLayout/Item0");
		Assert.True(Shows("UICharacterLevelUp/m_TxtNextLv \"Lv.3 200/300\""), Host.ListUI());
		Click("UICharacterLevelUp/m_ItemLayout/Item0");
		Click("UICharacterLevelUp/m_BtnConfirm");
		Assert.True(Host.RunUntil(() => Shows("UICharacterLevelUp/m_TxtLevelUp \"LEVEL UP\""), 5f), Host.ListUI());
		Assert.True(Shows("UICharacterLevelUp/m_TxtLv \"Lv.4/60\""), Host.ListUI());
		Assert.True(Shows("UICharacterLevelUp/m_TxtExp \"0/400\""), Host.ListUI());
		// Three potions cost 150 of the 20000 seeded gold and leave 2 of the 5 seeded.
		Assert.Equal(19850, GameData.GetInstance().money);
		Assert.Equal(2, GameData.GetInstance().GetItemTotalByTemplateId(15001));
	}

	[Fact]
	public void AwakeningShowsBeforeAfterAndTheNewPassive()
	{
		OpenPage("Paladin");
		// The Paladin is seeded at +2, so this confirm lifts it to +3, and the finish screen shows
		// the new passive text.
		Click("UICharacterEDU/m_BtnPlusUp");
		Click("UICharacterPlusUp/m_BtnConfirm");
		Assert.True(Host.RunUntil(() => Shows("UIRoot/UICharacterPlusUpFinish/"), 5f), Host.ListUI());
		Assert.True(Shows("UICharacterPlusUpFinish/m_LabelPrevPlus \"(+2)\""), Host.ListUI());
		Assert.True(Shows("UICharacterPlusUpFinish/m_LabelPlus \"(+3)\""), Host.ListUI());
		Assert.True(Shows("UICharacterPlusUpFinish/m_TxtSkillDesc \"速度+15%\""), Host.ListUI());
		// No line of the dump may show the hero page nested under the awaken page, or the passive
		// text anywhere under it; that text belongs to the finish screen.
		Assert.DoesNotContain(Host.ListUI().Split('\n'), l => l.Contains("UICharacterPlusUp/") && (l.Contains("/UICharacterEDU/") || l.Contains("速度+15%")));
		// The awakening used every shard of that hero, cost 3000 gold and left 2 awaken stones.
		Assert.Equal(0, GameData.GetInstance().GetSameTypeCharacterPiecesCount(new CharacterData(GameData.GetInstance().Player.character[2])));
		Assert.Equal(20000 - 3000, GameData.GetInstance().money);
		Assert.Equal(2, GameData.GetInstance().awakenstone);
		Click("UICharacterPlusUpFinish/m_BtnEsc");

		// With no shards left, a second try is refused and plus stays at 3.
		Click("UICharacterPlusUp/m_BtnConfirm");
		Assert.True(Shows("UIDialog/Message \"碎片不足，无法觉醒\""), Host.ListUI());
		Assert.Equal(3, GameData.GetInstance().Player.character[2].plus);
	}

	[Fact]
	public void SkillLevelUpShowsChanceAndPriceAndTheServerUpgradesAtTheChanceShown()
	{
		OpenPage("Paladin");
		Click("UICharacterEDU/SkillLvUp2");
		// Three books show 60% at a price of 300, and five reach 100%. That works out to 20% and
		// 100 gold per book.
		for (int i = 0; i < 3; i++)
		{
			Click("UICharacterEDU/m_ComSkillLevelUp/m_ComMaterialLayout/Item0");
		}
		Assert.True(Shows("m_UpgradeChanceLabel \"60%\""), Host.ListUI());
		Assert.True(Shows("m_PriceLabel \"300\""), Host.ListUI());
		for (int i = 0; i < 2; i++)
		{
			Click("UICharacterEDU/m_ComSkillLevelUp/m_ComMaterialLayout/Item0");
		}
		Assert.True(Shows("m_UpgradeChanceLabel \"100%\""), Host.ListUI());
		Click("UICharacterEDU/m_ComSkillLevelUp/m_BtnUpgrade");
		// On timeout the failure message lists Host.errors instead of the UI dump.
		Assert.True(Host.RunUntil(() => Shows("UICharacterSkillLevelUpFinish") || Shows("UICharacterSkillLevelUpFailure"), 5f), string.Join("\n", Host.errors.ConvertAll(e => e.ToString())));
		Assert.True(Shows("UICharacterSkillLevelUpFinish"), Host.ListUI());
		// At the 100% shown, the server upgrades every time: skill 2 reaches level 2, 5 of the 6
		// books are used and 500 gold is spent, 100 per book.
		Assert.Equal(2, GameData.GetInstance().Player.character[2].skill2Lv);
		Assert.Equal(1, GameData.GetInstance().GetItemTotalByTemplateId(17001));
		Assert.Equal(19500, GameData.GetInstance().money);
	}

	[Fact]
	public void AMagicSkillTakesTheMagicBooks()
	{
		OpenPage("Mage");
		Click("UICharacterEDU/SkillLvUp2");
		// The Mage's second skill lists a different book as its first material than the Paladin's
		// skill does.
		Assert.True(Shows("m_ComMaterialLayout/Item0/Name \"法术书·初\""), Host.ListUI());
		for (int i = 0; i < 5; i++)
		{
			Click("UICharacterEDU/m_ComSkillLevelUp/m_ComMaterialLayout/Item0");
		}
		Assert.True(Shows("m_UpgradeChanceLabel \"100%\""), Host.ListUI());
		Click("UICharacterEDU/m_ComSkillLevelUp/m_BtnUpgrade");
		Assert.True(Host.RunUntil(() => Shows("UICharacterSkillLevelUpFinish"), 5f), Host.ListUI());
		Assert.Equal(2, GameData.GetInstance().Player.character[1].skill2Lv);
	}

	[Fact]
	public void InfoPopUpsShowTheHero()
	{
		OpenPage("Paladin");
		Click("UICharacterEDU/m_BtnAwakenInfo");
		Assert.True(Shows("awakenTxt \"觉醒+9\""), Host.ListUI());
		Click("UIAwakenPanel/maskObj");
		Click("UICharacterEDU/m_BtnGrade");
		Assert.True(Shows("maxLvTxt \"Max Lv.50\""), Host.ListUI());
		Click("UIUpdateGradePanel/maskObj");
		Click("UICharacterEDU/m_Btn2D");
		Assert.True(Shows("UICharacter2D/m_BtnEsc [button]"), Host.ListUI());
		Click("UICharacter2D/m_BtnEsc");
		Click("UICharacterEDU/Skill2");
		Assert.True(Shows("UITipsActiveSkill/m_TxtDesc \"Deals 110 damage\""), Host.ListUI());
		Click("UITipsActiveSkill/m_BtnEsc");

		// The shards dialog is created straight from its prefab and refreshed with an item id and
		// a count. One frame is stepped so its text is set before it is read.
		GameObject dialog = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Character/UICharPiecesDialog"));
		dialog.GetComponent<UICharPiecesDialog>().Refresh(18005, 3);
		Host.Step();
		Assert.True(Shows("UICharPiecesDialog(Clone)/upText \"获得3个圣骑士碎片\""), Host.ListUI());
	}

	[Fact]
	public void FormationCardShowsTheHeroAndOnlyALongPressOpensItsTip()
	{
		GameObject card = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Formation/ComFormationCharacter"));
		card.GetComponent<ComFormationCharacter>().SetData(new CharacterData(GameData.GetInstance().Player.character[0]));
		Host.Step();
		Assert.True(Shows("comRace \"火\""), Host.ListUI());
		Assert.True(Shows("comAttackType \"战士\""), Host.ListUI());
		Assert.True(Shows("lvTxt \"Lv.10\""), Host.ListUI());

		// A plain click followed by a full second of frames must not open the tip.
		Click("ComFormationCharacter(Clone)/characterFrameImg");
		Host.RunUntil(() => false, 1f);
		Assert.False(Shows("UITipsCharacter"));
		// Calling OnPointerDown directly starts a press with no release, after which the tip
		// appears within two seconds.
		Host.FindByPath("ComFormationCharacter(Clone)/characterFrameImg").GetComponent<ComLongTouchScript>().OnPointerDown(null);
		Assert.True(Host.RunUntil(() => Shows("UITipsCharacter/m_ComName/m_TxtName \"Knight\""), 2f), Host.ListUI());
	}
}
