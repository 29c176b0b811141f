// Stand-in for the game's servers: training heroes (level-up, awakening, skill level-up) from the player's state and the tables.
using System;
using System.Collections.Generic;
using System.Linq;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static GameServer.GameSocketServer;

namespace GameServer
{
	/// <summary>
	/// Each request names a hero by its record id; the reply is [0, the player's changed fields] (the
	/// skill level-up adds whether it succeeded), or an error code alone when the hero, the items or
	/// the gold do not allow it.
	/// </summary>
	public class CharacterHandlers : IRequestHandlers
	{
		public const short LEVEL_UP = 1010;
		public const short PLUS_UP = 1026;
		public const short SKILL_LEVEL_UP = 1028;
		public const int SKILL_RANDOM_SEED = 8;

		private readonly Random m_SkillRandom = new Random(SKILL_RANDOM_SEED);

		public void Register(GameSocketServer server)
		{
			GameApp.GetInstance().InitConfig();
			server.Register(LEVEL_UP, LevelUp);
			server.Register(PLUS_UP, PlusUp);
			server.Register(SKILL_LEVEL_UP, SkillLevelUp);
		}

		/// <summary>
		/// [hero, items]: the items' character exp is added and turned into levels up to the cap; each
		/// item costs its effect gold.
		/// </summary>
		private object[] LevelUp(PPlayer player, List<object> values)
		{
			PCharacter character = FindCharacter(player, values);
			List<PItem> spent = ItemHandlers.Wanted(player, values[1]);
			if (character == null || spent == null || spent.Count == 0 || CharacterData.MaxLv(character) <= character.lv)
			{
				return new object[] { ERROR_REFUSED };
			}
			int exp = 0;
			int gold = 0;
			foreach (PItem item in spent)
			{
				exp += ItemReader.GetInstance().GetTable(item.itemId).character_exp * item.num;
				gold += ItemReader.GetInstance().GetTable(item.itemId).effect_gold * item.num;
			}
			if (exp == 0 || player.goldCoin < gold)
			{
				return new object[] { exp == 0 ? ERROR_REFUSED : ShopHandlers.ERROR_NO_GOLD };
			}
			player.goldCoin -= gold;
			CharacterData.LevelUp(character, exp, CharacterData.MaxLv(character));
			return new object[] { 0, Changes(player, character, Take(player, spent)) };
		}

		/// <summary>
		/// [hero]: one more awakening for the hero's shards, awaken stones and gold.
		/// </summary>
		private object[] PlusUp(PPlayer player, List<object> values)
		{
			PCharacter character = FindCharacter(player, values);
			if (character == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			CharacterData charData = new CharacterData(character);
			List<PItem> spent = new List<PItem>();
			if (charData.isMaxPlus)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (player.goldCoin < charData.plusMoney
				|| !ItemHandlers.Gather(player, charData.piecesItemId, charData.GetPlusCardCount(), spent)
				|| !ItemHandlers.Gather(player, GFormula.runIntFormula(ConstantData.Frm_Awaken_Stone), charData.GetPlusStoneCost(), spent))
			{
				return new object[] { player.goldCoin < charData.plusMoney ? ShopHandlers.ERROR_NO_GOLD : ERROR_NO_ITEM };
			}
			player.goldCoin -= charData.plusMoney;
			character.plus = (sbyte)(character.plus + 1);
			return new object[] { 0, Changes(player, character, Take(player, spent)) };
		}

		/// <summary>
		/// [hero, skill slot 1-3, material items]: succeeds with the chance the materials' skill points
		/// give (the seeded random decides); the materials and their price are spent either way.
		/// </summary>
		private object[] SkillLevelUp(PPlayer player, List<object> values)
		{
			PCharacter character = FindCharacter(player, values);
			List<PItem> spent = ItemHandlers.Wanted(player, values[2]);
			ActiveSkillData skill = character == null ? null : new CharacterData(character).GetActiveSkill((int)values[1]);
			if (skill == null || skill.isMaxLv || spent == null || spent.Count == 0)
			{
				return new object[] { ERROR_REFUSED };
			}
			Dictionary<NormalItemData, int> materials = new Dictionary<NormalItemData, int>();
			foreach (PItem item in spent)
			{
				materials.Add((NormalItemData)BaseTxtItemData.Create(item.itemId, item.num, false, item.id), item.num);
			}
			int chance = ActiveSkillData.CalUpgradeChance(skill, materials);
			int price = 0;
			foreach (PItem item in spent)
			{
				price += ItemReader.GetInstance().GetTable(item.itemId).price * item.num;
			}
			if (player.goldCoin < price)
			{
				return new object[] { ShopHandlers.ERROR_NO_GOLD };
			}
			player.goldCoin -= price;
			bool success = m_SkillRandom.Next(100) < chance;
			if (success)
			{
				sbyte lv = (sbyte)(skill.lv + 1);
				switch ((int)values[1])
				{
					case 1:
						character.skill1Lv = lv;
						break;
					case 2:
						character.skill2Lv = lv;
						break;
					default:
						character.skill3Lv = lv;
						break;
				}
			}
			return new object[] { 0, Changes(player, character, Take(player, spent)), success };
		}

		/// <summary>
		/// A new hero of the player's, its four skills at level 1.
		/// </summary>
		public static PCharacter GiveHero(PPlayer player, int characterId, int lv)
		{
			PCharacter character = new PCharacter();
			character.id = player.character.Count == 0 ? 1 : player.character.Max(c => c.id) + 1;
			character.characterId = characterId;
			character.lv = lv;
			character.skill1Lv = 1;
			character.skill2Lv = 1;
			character.skill3Lv = 1;
			character.skill4Lv = 1;
			player.character.Add(character);
			return character;
		}

		private static PCharacter FindCharacter(PPlayer player, List<object> values)
		{
			return values.Count > 0 && values[0] is int ? player.character.Find(c => c.id == (int)values[0]) : null;
		}

		/// <summary>
		/// Takes the spent counts off the player's stacks and gives the stacks as they are now, emptied
		/// ones with count 0.
		/// </summary>
		private static List<PItem> Take(PPlayer player, List<PItem> spent)
		{
			List<PItem> changed = new List<PItem>();
			ItemHandlers.Take(player, spent, changed);
			return changed;
		}

		private static PPlayer Changes(PPlayer player, PCharacter character, List<PItem> items)
		{
			PPlayer changes = new PPlayer();
			changes.goldCoin = player.goldCoin;
			PCharacter c = new PCharacter();
			c.copyfrom(character);
			changes.character = new List<PCharacter> { c };
			changes.items = items;
			return changes;
		}
	}
}
