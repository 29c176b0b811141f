// Stand-in for the game's servers: items and equipment (use, sell, upgrade, wear and take off, raid gear, conversion, forging) from the player's state and the tables.
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using g.net;
using legend.battle.logic;
using static g.txt.TXTFactory;
using static GameServer.GameSocketServer;

namespace GameServer
{
	/// <summary>
	/// Items are named by record id (conversion and the old forge by template id); a reply is [0, the
	/// player's changed fields, ...], or an error code alone when the items, the gold or the table do
	/// not allow the request.
	/// </summary>
	public class ItemHandlers : IRequestHandlers
	{
		public const short WEAR_EQUIPMENT = 1018;
		public const short FORGE = 1024;
		public const short TAKE_OFF_EQUIPMENT = 1039;
		public const short SELL_ITEM = 1040;
		public const short USE_ITEM = 1058;
		public const short EQUIPMENT_UPGRADE = 1075;
		public const short RAID_EQUIPMENT_UPGRADE = 1145;
		public const short RAID_EQUIPMENT_RESET_VALUE = 1146;
		public const short ITEM_TRANSLATE = 1147;
		public const short FORGE_NEW = 1148;
		public const int USE_EFFECT_GIFT = 1;
		public const int RANDOM_SEED = 9;

		/// <summary>
		/// The stand-in's starting bag: template, count (equipment one record each) and the gold.
		/// </summary>
		private static readonly int[,] s_StarterItems = { { 30001, 2 }, { 20001, 5 }, { 1004, 4 }, { 1002, 1 }, { 5001, 1 }, { 20002, 10 }, { 21001, 7 }, { 21002, 1 } };
		public const int STARTER_GOLD = 5000;

		private static readonly Random s_Random = new Random(RANDOM_SEED);
		private static readonly Dictionary<PPlayer, int> s_LastItemIds = new Dictionary<PPlayer, int>(ReferenceEqualityComparer.Instance);

		public void Register(GameSocketServer server)
		{
			GameApp.GetInstance().InitConfig();
			server.Register(USE_ITEM, UseItem);
			server.Register(SELL_ITEM, SellItem);
			server.Register(EQUIPMENT_UPGRADE, EquipmentUpgrade);
			server.Register(WEAR_EQUIPMENT, WearEquipment);
			server.Register(TAKE_OFF_EQUIPMENT, TakeOffEquipment);
			server.Register(RAID_EQUIPMENT_UPGRADE, RaidEquipmentUpgrade);
			server.Register(RAID_EQUIPMENT_RESET_VALUE, RaidEquipmentResetValue);
			server.Register(ITEM_TRANSLATE, ItemTranslate);
			server.Register(FORGE, Forge);
			server.Register(FORGE_NEW, ForgeNew);
		}

		/// <summary>
		/// The start command's new players get the stand-in's bag (Program subscribes it).
		/// </summary>
		public static void GiveStarterBag(PPlayer player)
		{
			player.goldCoin = STARTER_GOLD;
			for (int i = 0; i < s_StarterItems.GetLength(0); i++)
			{
				Give(player, s_StarterItems[i, 0], s_StarterItems[i, 1], new List<PItem>());
			}
		}

		/// <summary>
		/// [item, choice]: one of a gift item opens into the gift table's items and gold; the reply adds
		/// the gifts (template, count; the gold as template 0) before the changes.
		/// </summary>
		private object[] UseItem(PPlayer player, List<object> values)
		{
			PItem held = Held(player, values[0]);
			TXTitem table = held == null ? null : ItemReader.GetInstance().GetTable(held.itemId);
			TXTgift gift = table == null || table.use_effect != USE_EFFECT_GIFT ? null : GiftReader.GetInstance().GetTable(table.value_a);
			if (gift == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			List<PItem> changed = new List<PItem>();
			Take(player, held, 1, changed);
			List<PIdNum> gifts = new List<PIdNum>();
			foreach (KeyValuePair<int, int> pair in ParseIdNums(gift.items))
			{
				Give(player, pair.Key, pair.Value, changed);
				PIdNum g = new PIdNum();
				g.id = pair.Key;
				g.num = pair.Value;
				gifts.Add(g);
			}
			if (gift.gold > 0)
			{
				player.goldCoin += gift.gold;
				PIdNum gold = new PIdNum();
				gold.num = gift.gold;
				gifts.Add(gold);
			}
			return new object[] { 0, gifts, Changes(player, changed) };
		}

		/// <summary>
		/// [items {id, num}]: each sold for its table sell gold; a worn piece is never sold.
		/// </summary>
		private object[] SellItem(PPlayer player, List<object> values)
		{
			List<PItem> wanted = Wanted(player, values[0]);
			if (wanted == null || wanted.Count == 0 || wanted.Exists(w => IsWorn(player, w.id)))
			{
				return new object[] { ERROR_REFUSED };
			}
			List<PItem> changed = new List<PItem>();
			foreach (PItem w in wanted)
			{
				PItem held = player.items.Find(i => i.id == w.id);
				player.goldCoin += ItemReader.GetInstance().GetTable(held.itemId).sell_gold * w.num;
				Take(player, held, w.num, changed);
			}
			return new object[] { 0, Changes(player, changed) };
		}

		/// <summary>
		/// [equipment, materials {id, num}]: the materials' exp raises the level, each level needing the
		/// formula's exp at the level it leaves; exp short of a level is lost.
		/// </summary>
		private object[] EquipmentUpgrade(PPlayer player, List<object> values)
		{
			PItem equipment = Held(player, values[0]);
			List<PItem> wanted = Wanted(player, values[1]);
			if (equipment == null || !IsEquipment(equipment) || wanted == null || wanted.Count == 0 || wanted.Exists(w => w.id == equipment.id))
			{
				return new object[] { ERROR_REFUSED };
			}
			int exp = 0;
			foreach (PItem w in wanted)
			{
				exp += ItemReader.GetInstance().GetTable(player.items.Find(i => i.id == w.id).itemId).exp * w.num;
			}
			if (exp == 0)
			{
				return new object[] { ERROR_REFUSED };
			}
			List<PItem> changed = new List<PItem>();
			foreach (PItem w in wanted)
			{
				Take(player, player.items.Find(i => i.id == w.id), w.num, changed);
			}
			while (exp >= GFormula.runIntFormula("equipment_lvup_exp", equipment.lv))
			{
				exp -= GFormula.runIntFormula("equipment_lvup_exp", equipment.lv);
				equipment.lv++;
			}
			changed.Add(Copy(equipment));
			return new object[] { 0, Changes(player, changed) };
		}

		/// <summary>
		/// [hero, equipment]: the hero's slot takes the piece; whoever wore it before gives it up.
		/// </summary>
		private object[] WearEquipment(PPlayer player, List<object> values)
		{
			PCharacter character = FindCharacter(player, values[0]);
			PItem equipment = Held(player, values[1]);
			if (character == null || equipment == null || !IsEquipment(equipment) || character.equipment1 == equipment.id)
			{
				return new object[] { ERROR_REFUSED };
			}
			PPlayer changes = Changes(player, new List<PItem>());
			changes.character = new List<PCharacter>();
			foreach (PCharacter other in player.character)
			{
				if (other.equipment1 == equipment.id)
				{
					other.equipment1 = 0;
					changes.character.Add(CopyCharacter(other));
				}
			}
			character.equipment1 = equipment.id;
			changes.character.Add(CopyCharacter(character));
			return new object[] { 0, changes };
		}

		/// <summary>
		/// [hero]: the hero's slot is emptied.
		/// </summary>
		private object[] TakeOffEquipment(PPlayer player, List<object> values)
		{
			PCharacter character = FindCharacter(player, values[0]);
			if (character == null || character.equipment1 == 0)
			{
				return new object[] { ERROR_REFUSED };
			}
			character.equipment1 = 0;
			PPlayer changes = Changes(player, new List<PItem>());
			changes.character = new List<PCharacter> { CopyCharacter(character) };
			return new object[] { 0, changes };
		}

		/// <summary>
		/// [raid gear]: for the upgrade table's item, count and gold of its rarity, one more level,
		/// which opens the next sub ability slot with a new ability.
		/// </summary>
		private object[] RaidEquipmentUpgrade(PPlayer player, List<object> values)
		{
			PItem gear = Held(player, values[0]);
			TXTitem table = gear == null ? null : ItemReader.GetInstance().GetTable(gear.itemId);
			TXTamulet_upgrade cost = table == null || table.type != (sbyte)ConstantItemType.The5Equip ? null : AmuletUpgradeReader.GetInstance().GetTable(table.rare);
			List<PItem> spent = new List<PItem>();
			List<PItem> changed = new List<PItem>();
			if (cost == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (player.goldCoin < cost.need_gold || !Gather(player, cost.need_item, cost.need_num, spent))
			{
				return new object[] { player.goldCoin < cost.need_gold ? ShopHandlers.ERROR_NO_GOLD : ERROR_NO_ITEM };
			}
			player.goldCoin -= cost.need_gold;
			Take(player, spent, changed);
			gear.lv++;
			List<string> abilities = Abilities(gear);
			if (abilities.Count < EquipmentData.SubAbilitySlots)
			{
				abilities.Add(NewAbility(table.rare));
				gear.secondary = string.Join(",", abilities);
			}
			changed.Add(Copy(gear));
			return new object[] { 0, Changes(player, changed) };
		}

		/// <summary>
		/// [raid gear, slot]: an unlocked slot gets a new ability, for the formulas' stones (the
		/// upgrade table's item) and gold, the gold rising with each reroll of the piece.
		/// </summary>
		private object[] RaidEquipmentResetValue(PPlayer player, List<object> values)
		{
			PItem gear = Held(player, values[0]);
			TXTitem table = gear == null ? null : ItemReader.GetInstance().GetTable(gear.itemId);
			TXTamulet_upgrade stone = table == null ? null : AmuletUpgradeReader.GetInstance().GetTable(table.rare);
			List<string> abilities = stone == null ? null : Abilities(gear);
			int slot = (int)values[1];
			int gold = gear == null ? 0 : GFormula.runIntFormula("refine_need_item_gold", gear.resetSecondaryCount);
			List<PItem> spent = new List<PItem>();
			List<PItem> changed = new List<PItem>();
			if (abilities == null || slot < 0 || slot >= abilities.Count)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (player.goldCoin < gold || !Gather(player, stone.need_item, GFormula.runIntFormula("refine_need_item_num"), spent))
			{
				return new object[] { player.goldCoin < gold ? ShopHandlers.ERROR_NO_GOLD : ERROR_NO_ITEM };
			}
			player.goldCoin -= gold;
			Take(player, spent, changed);
			abilities[slot] = NewAbility(table.rare);
			gear.secondary = string.Join(",", abilities);
			gear.resetSecondaryCount++;
			changed.Add(Copy(gear));
			return new object[] { 0, Changes(player, changed) };
		}

		/// <summary>
		/// [source template, target template] of one transform group: the formula's number of the source
		/// become one of the target.
		/// </summary>
		private object[] ItemTranslate(PPlayer player, List<object> values)
		{
			TXTitem source = ItemReader.GetInstance().GetTable((int)values[0]);
			TXTitem target = ItemReader.GetInstance().GetTable((int)values[1]);
			List<PItem> spent = new List<PItem>();
			List<PItem> changed = new List<PItem>();
			if (source == null || target == null || source == target || source.transform_group == 0 || source.transform_group != target.transform_group)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (!Gather(player, source.item_id, GFormula.runIntFormula(ConstantData.Frm_TranslateItemRate), spent))
			{
				return new object[] { ERROR_NO_ITEM };
			}
			Take(player, spent, changed);
			Give(player, target.item_id, 1, changed);
			return new object[] { 0, Changes(player, changed) };
		}

		/// <summary>
		/// [template, material piece or 0]: for the gold of the forge row listing the template, a new
		/// piece of it, the material given up; the reply adds the new piece's record id.
		/// </summary>
		private object[] Forge(PPlayer player, List<object> values)
		{
			TXTforge_list row = ForgeListReader.GetInstance().GetRows().Find(r => ParseIdNums(r.forge_list).ContainsKey((int)values[0]));
			PItem material = (int)values[1] == 0 ? null : Held(player, values[1]);
			if (row == null || ((int)values[1] != 0 && (material == null || !IsEquipment(material) || IsWorn(player, material.id))))
			{
				return new object[] { ERROR_REFUSED };
			}
			if (player.goldCoin < row.need_gold)
			{
				return new object[] { ShopHandlers.ERROR_NO_GOLD };
			}
			player.goldCoin -= row.need_gold;
			List<PItem> changed = new List<PItem>();
			if (material != null)
			{
				Take(player, material, 1, changed);
			}
			PItem made = Give(player, (int)values[0], 1, changed);
			return new object[] { 0, Changes(player, changed), made.id };
		}

		/// <summary>
		/// [forge row id, pieces {id}]: the row's count of unworn pieces and its gold make one of the
		/// row's results, drawn by their weights. Only the new piece (and the pieces given up, count 0)
		/// come back.
		/// </summary>
		private object[] ForgeNew(PPlayer player, List<object> values)
		{
			List<PItem> pieces = new List<PItem>();
			foreach (GProtocolClass record in (List<GProtocolClass>)values[1])
			{
				PItem held = player.items.Find(i => i.id == ((PItem)record).id);
				if (held == null || !IsEquipment(held) || IsWorn(player, held.id) || pieces.Contains(held))
				{
					return new object[] { ERROR_REFUSED };
				}
				pieces.Add(held);
			}
			TXTforge_list row = ForgeListReader.GetInstance().GetRows().Find(r => r.id == (int)values[0]);
			if (row == null || row.need_equipment_num != pieces.Count || GetMaxClearLevel(player) < row.need_level)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (player.goldCoin < row.need_gold)
			{
				return new object[] { ShopHandlers.ERROR_NO_GOLD };
			}
			player.goldCoin -= row.need_gold;
			List<PItem> changed = new List<PItem>();
			foreach (PItem piece in pieces)
			{
				Take(player, piece, 1, changed);
			}
			Give(player, Draw(ParseIdNums(row.forge_list)), 1, changed);
			return new object[] { 0, Changes(player, changed) };
		}

		private int Draw(Dictionary<int, int> weights)
		{
			int total = 0;
			foreach (int w in weights.Values)
			{
				total += w;
			}
			int r = s_Random.Next(total);
			foreach (KeyValuePair<int, int> pair in weights)
			{
				r -= pair.Value;
				if (r < 0)
				{
					return pair.Key;
				}
			}
			return -1;
		}

		private static string NewAbility(int rare)
		{
			return s_Random.Next((int)ConstantAbility.Spd + 1) + ":" + (1 + s_Random.Next(GFormula.runIntFormula("secondary_value_max", rare)));
		}

		private static List<string> Abilities(PItem gear)
		{
			return string.IsNullOrEmpty(gear.secondary) ? new List<string>() : new List<string>(gear.secondary.Split(','));
		}

		private static int GetMaxClearLevel(PPlayer player)
		{
			int max = 0;
			if (player.levels != null)
			{
				player.levels.ForEach(l => max = l.endTime == 0 ? Math.Max(max, l.groupId) : max);
			}
			return max;
		}

		private static Dictionary<int, int> ParseIdNums(string list)
		{
			Dictionary<int, int> result = new Dictionary<int, int>();
			foreach (string pair in list.Split(','))
			{
				string[] idNum = pair.Split(':');
				result[int.Parse(idNum[0])] = int.Parse(idNum[1]);
			}
			return result;
		}

		private static bool IsEquipment(PItem item)
		{
			sbyte type = ItemReader.GetInstance().GetTable(item.itemId).type;
			return type >= (sbyte)ConstantItemType.Weapon && type <= (sbyte)ConstantItemType.The5Equip;
		}

		private static bool IsWorn(PPlayer player, int itemId)
		{
			return player.character.Exists(c => c.equipment1 == itemId);
		}

		private static PItem Held(PPlayer player, object id)
		{
			return id is int ? player.items.Find(i => i.id == (int)id) : null;
		}

		private static PCharacter FindCharacter(PPlayer player, object id)
		{
			return id is int ? player.character.Find(c => c.id == (int)id) : null;
		}

		/// <summary>
		/// The request's {id, num} records as the player's items (id, template, count), summed by id; null
		/// when one is not held in that number.
		/// </summary>
		internal static List<PItem> Wanted(PPlayer player, object list)
		{
			List<GProtocolClass> records = list as List<GProtocolClass>;
			if (records == null)
			{
				return null;
			}
			List<PItem> wanted = new List<PItem>();
			foreach (GProtocolClass record in records)
			{
				PItem r = (PItem)record;
				PItem held = player.items.Find(i => i.id == r.id);
				if (r.num <= 0 || held == null)
				{
					return null;
				}
				PItem w = wanted.Find(x => x.id == r.id);
				if (w == null)
				{
					w = Spend(held, 0);
					wanted.Add(w);
				}
				w.num += r.num;
				if (held.num < w.num)
				{
					return null;
				}
			}
			return wanted;
		}

		/// <summary>
		/// count items of the template from the player's stacks in order, added to spent as the player's
		/// items (id, template, count) and not yet taken; false when there are fewer.
		/// </summary>
		internal static bool Gather(PPlayer player, int templateId, int count, List<PItem> spent)
		{
			foreach (PItem held in player.items)
			{
				if (count <= 0)
				{
					break;
				}
				if (held.itemId == templateId && held.num > 0)
				{
					int take = Math.Min(held.num, count);
					spent.Add(Spend(held, take));
					count -= take;
				}
			}
			return count <= 0;
		}

		private static PItem Spend(PItem held, int num)
		{
			PItem p = new PItem();
			p.id = held.id;
			p.itemId = held.itemId;
			p.num = num;
			return p;
		}

		/// <summary>
		/// Takes the spent counts (Wanted's or Gather's records) off the player's stacks; an emptied stack
		/// leaves the player. Each touched record goes to changed as it is now.
		/// </summary>
		internal static void Take(PPlayer player, List<PItem> spent, List<PItem> changed)
		{
			spent.ForEach(s => Take(player, Held(player, s.id), s.num, changed));
		}

		private static void Take(PPlayer player, PItem held, int num, List<PItem> changed)
		{
			held.num -= num;
			if (held.num <= 0)
			{
				player.items.Remove(held);
			}
			Changed(changed, held);
		}

		/// <summary>
		/// Adds to the template's stack, or a new record at level 1 (equipment: one each, raid gear with
		/// its first sub ability); records each touched record in changed and gives the last.
		/// </summary>
		internal static PItem Give(PPlayer player, int templateId, int num, List<PItem> changed)
		{
			TXTitem table = ItemReader.GetInstance().GetTable(templateId);
			PItem item = null;
			int records = table.max_stack > 1 ? 1 : num;
			for (int n = 0; n < records; n++)
			{
				item = table.max_stack > 1 ? player.items.Find(i => i.itemId == templateId) : null;
				if (item == null)
				{
					item = new PItem();
					item.id = NextItemId(player);
					item.itemId = templateId;
					item.lv = 1;
					item.num = 0;
					if (table.type == (sbyte)ConstantItemType.The5Equip)
					{
						item.secondary = NewAbility(table.rare);
					}
					player.items.Add(item);
				}
				item.num += table.max_stack > 1 ? num : 1;
				Changed(changed, item);
			}
			return item;
		}

		/// <summary>
		/// Above every id the player holds or was ever given, so that a consumed record's id is never
		/// given again.
		/// </summary>
		private static int NextItemId(PPlayer player)
		{
			int max;
			s_LastItemIds.TryGetValue(player, out max);
			player.items.ForEach(i => max = Math.Max(max, i.id));
			s_LastItemIds[player] = max + 1;
			return max + 1;
		}

		private static void Changed(List<PItem> changed, PItem item)
		{
			changed.RemoveAll(c => c.id == item.id);
			changed.Add(Copy(item));
		}

		private static PItem Copy(PItem item)
		{
			PItem p = new PItem();
			p.copyfrom(item);
			return p;
		}

		private static PCharacter CopyCharacter(PCharacter character)
		{
			PCharacter c = new PCharacter();
			c.copyfrom(character);
			return c;
		}

		private static PPlayer Changes(PPlayer player, List<PItem> items)
		{
			PPlayer changes = new PPlayer();
			changes.goldCoin = player.goldCoin;
			changes.items = items;
			return changes;
		}
	}
}
