/*
 * Checks the game's data layer without a scene: tab-separated tables read through the readers and
 * TXTFactory, GFormula formulas, key-value save data on disk, banner timing against TimeUtil's
 * clock, and skill cards built from the tables. The constructor sets the language before loading
 * the config, so tables and localized text are ready for every test.
 */
using System;
using System.IO;
using g.formula;
using g.save;
using g.txt;
using legend.battle.logic;
using Xunit;
using static g.txt.TXTFactory;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other, and the readers, the clock
/// and the save path used here are process-wide.
/// </summary>
[Collection("Tables")]
public class TablesTests
{
	public TablesTests()
	{
		LocalizationManager.GetInstance().SetLanguage(UnityEngine.SystemLanguage.ChineseSimplified);
		GameApp.GetInstance().InitConfig();
	}

	[Fact]
	public void TablesLoadAndLookUpByIdAndSecondKey()
	{
		TXTlevel level = LevelReader.GetInstance().GetTable(1);
		Assert.Equal(1, level.difficulty);
		Assert.Equal(120, level.money);
		// The two-argument form looks a row up by id and a second key; a missing second key or a
		// missing id gives null rather than throwing.
		TXTlevel hard = LevelReader.GetInstance().GetTable(1, 2);
		Assert.Equal(12, hard.cost);
		Assert.Equal(0, hard.pre_id);
		Assert.Null(LevelReader.GetInstance().GetTable(1, 3));
		Assert.Null(LevelReader.GetInstance().GetTable(99));
		Assert.Equal("1001:1", ForgeListReader.GetInstance().GetTable(2, 1).forge_list);
		Assert.Equal(501, DungeonEventLevelReader.GetInstance().GetTable(3, 9001).enemy_wave_1);
		Assert.Equal(1, LevelDailyReader.GetInstance().GetTableDic()[5001].cond_weekday);
		Assert.Equal(4, ChapterReader.GetInstance().GetTable(1).level_4);
		Assert.Equal(2, RaidBossReader.GetInstance().GetTable(1).group);
		Assert.Equal(20, CharacterAwakenReader.GetInstance().TableDic[1].awaken_attr_1);
		Assert.Equal((short)5, LevelActivityReader.GetInstance().GetTable(7001).limit);
		Assert.True(ItemReader.GetInstance().GetTable(1001).icon_layout);
		var stories = StoryReader.GetInstance().GetTutorialStoryTable(239, 241);
		Assert.Equal(2, stories.Count);
		Assert.True(stories[0].face);
		Assert.Equal(1002, stories[1].r_role);
	}

	[Fact]
	public void BadRowsFailTheLoad()
	{
		string path = Path.GetTempFileName();
		try
		{
			// A row with one cell more than its header, that cell not a number, must make Load
			// throw FormatException.
			File.WriteAllText(path, "id\tname\tpic\n1\tx\tp\tabc\n");
			Assert.Throws<FormatException>(() => TXTFactory.Load(path, new GTXTStorage(), new TXTchapter()));
			// Two cells under a four-column header run past the end of the row.
			File.WriteAllText(path, "rare\tneed_gold\tneed_item\tneed_num\n1\t2\n");
			Assert.Throws<IndexOutOfRangeException>(() => TXTFactory.Load(path, new GTXTStorage(), new TXTamulet_upgrade()));
			// The blank line must not stop the load; the value 40000 overflows a field narrower
			// than int, such as a short whose maximum is 32767.
			File.WriteAllText(path, "id\tcategory_id\ttitle\ttext\n\n1\t40000\tt\tx\n");
			Assert.Throws<OverflowException>(() => TXTFactory.Load(path, new GTXTStorage(), new TXThelp_content()));
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void FormulasEvaluateWithArguments()
	{
		Assert.Equal(15, GFormula.runIntFormula(ConstantData.Frm_Dungeon_Unlock_Level));
		Assert.Equal(20, (int)GFormula.runFormula("fiend_unlock"));
		Assert.Equal(60, GFormula.runIntFormula(ConstantData.Frm_Daily_Price, new int[] { 2 }));
		Assert.Equal(100, GFormula.runIntFormula(ConstantData.Frm_Daily_Price, 9));
		Assert.Equal(165, GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { 100, 5, 10, 11 }));
	}

	[Fact]
	public void KeyValueSaveDataSurvivesAReload()
	{
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		SaveDataByKeyValue.SetSavePath(dir);
		try
		{
			Assert.Equal(string.Empty, SaveDataByKeyValue.GetString("storebanner_show313"));
			Assert.Equal("0", SaveDataByKeyValue.GetStringWithPid("ChapterID_MaxPopedNewUnLock"));
			Assert.Null(SaveDataByKeyValue.GetBytes("cache"));
			SaveDataByKeyValue.SetString("storebanner_show313", "0");
			SaveDataByKeyValue.SetStringWithPid("ChapterID_MaxPopedNewUnLock", "3");
			SaveDataByKeyValue.SetBytes("cache", new byte[] { 1, 2, 3 });
			// SetStringWithPid keeps a value per server: under ServerId 2 the key reads its
			// default "0", and back under 1 the stored "3" returns.
			ConstantData.ServerId = 2;
			Assert.Equal("0", SaveDataByKeyValue.GetStringWithPid("ChapterID_MaxPopedNewUnLock"));
			ConstantData.ServerId = 1;
			Assert.Equal("3", SaveDataByKeyValue.GetStringWithPid("ChapterID_MaxPopedNewUnLock"));
			Assert.Equal("0", SaveDataByKeyValue.GetString("storebanner_show313"));
			Assert.Equal(new byte[] { 1, 2, 3 }, SaveDataByKeyValue.GetBytes("cache"));
			SaveDataByKeyValue.DeleteKey("cache");
			Assert.Null(SaveDataByKeyValue.GetBytes("cache"));
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void BannerIsShownOnlyInsideItsDates()
	{
		LitJson.JsonData json = LitJson.JsonMapper.ToObject("{\"sdate\":1000000,\"edate\":2000000,\"url\":\"http://img.example/banner/b1.png\",\"link\":\"shop\"}");
		// TimeUtil.Update takes milliseconds while sdate and edate are seconds, so 500000 s is
		// before sdate 1000000 and the banner has neither started nor expired.
		TimeUtil.Update(500000L * 1000, 0);
		BannerData before = new BannerData(json);
		Assert.False(before.isStart);
		Assert.False(before.isExpired);
		// 1500000 s lies inside the dates; the url is split at its last slash into posterUrl and
		// posterName.
		TimeUtil.Update(1500000L * 1000, 0);
		BannerData inside = new BannerData(json);
		Assert.True(inside.isStart);
		Assert.False(inside.isExpired);
		Assert.Equal("b1.png", inside.posterName);
		Assert.Equal("http://img.example/banner/", inside.posterUrl);
		Assert.Equal("shop", inside.param);
		TimeUtil.Update(2500000L * 1000, 0);
		Assert.True(new BannerData(json).isExpired);
	}

	[Fact]
	public void SkillCardShowsNameNumbersAndUnlockState()
	{
		// Level 1 of skill 109 is locked with the last argument false, and its nextLvDesc is the
		// level 2 text: 140% and 30 per turn against 120% and 20.
		ActiveSkillData lv1 = ActiveSkillData.CreateSkillData(109, 1, ConstantCharacterRare.Normal, false);
		Assert.Equal("烈焰斩", lv1.GetSkillName());
		Assert.Equal("造成120%伤害，on hit时使目标燃烧2回合，每回合20点，自身获得300点护盾燃烧基础伤害20点", lv1.GetSkillDesc());
		Assert.Equal("造成140%伤害，on hit时使目标燃烧2回合，每回合30点，自身获得350点护盾燃烧基础伤害20点", lv1.nextLvDesc);
		Assert.False(lv1.isUnlock());
		Assert.Equal("觉醒后解锁", lv1.GetUnlockDesc());
		Assert.Equal("skill009", lv1.GetIconSpriteName());
		// Level 2 is the top one, so its nextLvDesc is the placeholder text, and level 3 has no
		// row.
		ActiveSkillData lv2 = ActiveSkillData.CreateSkillData(109, 2);
		Assert.True(lv2.isUnlock() && lv2.isMaxLv);
		Assert.Equal("无", lv2.nextLvDesc);
		Assert.Null(ActiveSkillData.CreateSkillData(109, 3));

		// With 3 and 5 the passive stays locked and names the awakening it needs; with 2 and 5, or
		// with the defaults, it is unlocked.
		PassiveSkillData third = PassiveSkillData.CreateSkillData(1082, 3, 5);
		Assert.Equal("疾风", third.GetSkillName());
		Assert.Equal("速度+15%", third.GetSkillDesc());
		Assert.False(third.isUnlock());
		Assert.Equal("觉醒+6解锁", third.GetUnlockDesc());
		Assert.True(PassiveSkillData.CreateSkillData(1082, 2, 5).isUnlock());
		Assert.True(PassiveSkillData.CreateSkillData(1082).isUnlock());
		Assert.Null(PassiveSkillData.CreateSkillData(9999));
	}
}
