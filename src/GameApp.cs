/*
 * A lazily created singleton that holds the current battle, sets the frame rate from a saved
 * power-saving choice, and loads the configuration tables at startup. InitConfig fills the formula
 * engine, the language strings and every table reader listed from text files in one directory, so
 * any code that reads formulas, localized text or table rows depends on it having run first.
 */
using System;
using System.IO;
using g.formula;
using legend.battle.logic;
using UnityEngine;

public class GameApp
{
	/// <summary>
	/// Set on the first GetInstance call and returned unchanged afterwards.
	/// </summary>
	private static GameApp m_Instance;

	public bool isEmu;

	/// <summary>
	/// The battle being fought, or null.
	/// </summary>
	public BattleManager battleManager;

	/// <summary>
	/// Creates the instance on first use; later calls return that same object.
	/// </summary>
	public static GameApp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new GameApp();
		}
		return m_Instance;
	}

	/// <summary>
	/// 30 frames a second when the player chose power saving (savepower.txt holds "1"), else 60.
	/// </summary>
	public void LoadTargetFrameRate()
	{
		// Unity's persistentDataPath is writable on every platform and kept between runs, so the
		// saved choice lasts.
		string path = Application.persistentDataPath + "/savepower.txt";
		// Trim lets "1" with a trailing newline or spaces still count; a missing file or any other
		// text gives 60.
		Application.targetFrameRate = File.Exists(path) && File.ReadAllText(path).Trim() == "1" ? 30 : 60;
	}

	/// <summary>
	/// Loads the formula, language and game tables from Resources/Table/&lt;name&gt;.txt.
	/// </summary>
	public void InitConfig()
	{
		// AppContext.BaseDirectory joined with Resources/Table, plus a trailing slash so each file
		// name below can be appended directly.
		string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "Table") + "/";
		GFormula.Load(dir + "formula.txt");
		// The file name takes the current language suffix, so a suffix xx loads language_xx.txt.
		LocalizationManager.GetInstance().LoadLanguage(dir + "language_" + LocalizationManager.GetInstance().GetLanguageSuffix() + ".txt");
		CharacterReader.GetInstance().Load(dir + "character.txt");
		SkillReader.GetInstance().Load(dir + "skill.txt");
		BuffReader.GetInstance().Load(dir + "buff.txt");
		BuffTypeReader.GetInstance().Load(dir + "buff_type.txt");
		EnemyReader.GetInstance().Load(dir + "enemy.txt");
		EnemyWaveReader.GetInstance().Load(dir + "enemywave.txt");
		AIReader.GetInstance().Load(dir + "ai.txt");
		SkillSoundReader.GetInstance().Load(dir + "skill_list.txt");
		PassivityReader.GetInstance().Load(dir + "passivity.txt");
		ConditionReader.GetInstance().Load(dir + "condition.txt");
		SkillLvUpReader.GetInstance().Load(dir + "skill_lvup.txt");
		ItemReader.GetInstance().Load(dir + "item.txt");
		LevelReader.GetInstance().Load(dir + "level.txt");
		LevelDailyReader.GetInstance().Load(dir + "leveldaily.txt");
		LevelActivityReader.GetInstance().Load(dir + "levelactivity.txt");
		LevelPropReader.GetInstance().Load(dir + "levelprop.txt");
		LevelFiendReader.GetInstance().Load(dir + "levelfiend.txt");
		ChapterReader.GetInstance().Load(dir + "chapter.txt");
		RaidBossReader.GetInstance().Load(dir + "raidboss.txt");
		FiendMarketReader.GetInstance().Load(dir + "fiendmarket.txt");
		DungeonEventLevelReader.GetInstance().Load(dir + "dungeonlevel_event.txt");
		ForgeListReader.GetInstance().Load(dir + "forge_list.txt");
		AmuletUpgradeReader.GetInstance().Load(dir + "amulet_upgrade.txt");
		CharacterAwakenReader.GetInstance().Load(dir + "character_awaken.txt");
		MarketManagerReader.GetInstance().Load(dir + "marketmanager.txt");
		EventManagerReader.GetInstance().Load(dir + "eventmanager.txt");
		StoryReader.GetInstance().Load(dir + "story.txt");
		HelpButtonReader.GetInstance().Load(dir + "help_button.txt");
		HelpContentReader.GetInstance().Load(dir + "help_content.txt");
		ActivityLevelUrlReader.GetInstance().Load(dir + "activitylevelurl.txt");
		GiftReader.GetInstance().Load(dir + "gift.txt");
		CollectionAllReader.GetInstance().Load(dir + "collectionall.txt");
		CollectionPersonalReader.GetInstance().Load(dir + "collectionpersonal.txt");
		IapReader.GetInstance().Load(dir + "iap.txt");
		IapEventReader.GetInstance().Load(dir + "iap_event.txt");
		GoldFingerReader.GetInstance().Load(dir + "gold_finger.txt");
		ItemMarketReader.GetInstance().Load(dir + "itemmarket.txt");
		SkillVoiceReader.GetInstance().Load(dir + "voice.txt");
	}
}
