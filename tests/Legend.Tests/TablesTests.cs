using System;
using System.IO;
using g.formula;
using g.save;
using g.txt;
using legend.battle.logic;
using Xunit;
using static g.txt.TXTFactory;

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
		TXTlevel hard = LevelReader.GetInstance().GetTable(1, 2);
		Assert.Equal(12, hard.cost);
		Assert.Equal(0, hard.pre_id);
		Assert.Null(LevelReader.GetInstance().GetTable(1, 3));
		Assert.Null(LevelReader.GetInstance().GetTable(99));
		Assert.Equal("1001:1,16001:2", ForgeListReader.GetInstance().GetTable(2, 1).forge_list);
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
			File.WriteAllText(path, "id\tname\tpic\n1\tx\tp\tabc\n");
			Assert.Throws<FormatException>(() => TXTFactory.Load(path, new GTXTStorage(), new TXTchapter()));
			File.WriteAllText(path, "rare\tneed_gold\tneed_item\tneed_num\n1\t2\n");
			Assert.Throws<IndexOutOfRangeException>(() => TXTFactory.Load(path, new GTXTStorage(), new TXTamulet_upgrade()));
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
}
