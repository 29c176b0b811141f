// Stand-in for the game's servers: the town's extras (announcements, banners, the seven-day sign-in,
// the collection event and redeem codes).
using System;
using System.Collections.Generic;
using System.IO;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using static g.txt.TXTFactory;

namespace GameServer
{
	public class TownHandlers : IRequestHandlers
	{
		public const short SYSTEM_ANNOUNCEMENT = 1065;
		public const short SEVEN_DAY_GET_AWARD = 1071;
		public const short BANNER = 1109;
		public const short SUBMIT_REDEEM_CODE = 1201;

		public const int ERROR_ALREADY_SIGNED = 71;
		public const int ERROR_REDEEM_CODE_INVALID = 72;
		public const int ERROR_REDEEM_CODE_USED = 73;

		private static readonly string s_DataDir = Path.Combine(AppContext.BaseDirectory, "data");

		private static readonly Dictionary<PPlayer, PSign> s_Signs = new Dictionary<PPlayer, PSign>(ReferenceEqualityComparer.Instance);
		private static readonly Dictionary<PPlayer, HashSet<string>> s_Redeemed = new Dictionary<PPlayer, HashSet<string>>(ReferenceEqualityComparer.Instance);

		public void Register(GameSocketServer server)
		{
			string tables = Path.Combine(AppContext.BaseDirectory, "Resources", "Table") + "/";
			GiftReader.GetInstance().Load(tables + "gift.txt");
			server.Register(SYSTEM_ANNOUNCEMENT, (player, values) => DataFile("announcement.json"));
			server.Register(BANNER, (player, values) => DataFile("banner.json"));
			server.Register(SEVEN_DAY_GET_AWARD, (player, values) => SignIn(player));
			server.Register(SUBMIT_REDEEM_CODE, (player, values) => Redeem(player, (string)values[0]));
		}

		/// <summary>
		/// The player's seven-day sign-in, none signed at first.
		/// </summary>
		public static PSign SignOf(PPlayer player)
		{
			PSign sign;
			if (!s_Signs.TryGetValue(player, out sign))
			{
				sign = new PSign();
				sign.days = 0;
				sign.lastTime = new DateTime(1970, 1, 1);
				s_Signs[player] = sign;
			}
			return sign;
		}

		/// <summary>
		/// [0, refresh time (the file's last change, ms), the file's JSON].
		/// </summary>
		private static object[] DataFile(string name)
		{
			string path = Path.Combine(s_DataDir, name);
			long time = new DateTimeOffset(File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds();
			return new object[] { 0, time, File.ReadAllText(path) };
		}

		/// <summary>
		/// Once a (local) day: the next day of the round of seven, its gift granted.
		/// </summary>
		private static object[] SignIn(PPlayer player)
		{
			PSign sign = SignOf(player);
			if (sign.days > 0 && sign.lastTime.ToLocalTime().Date == DateTime.Now.Date)
			{
				return new object[] { ERROR_ALREADY_SIGNED };
			}
			sign.days = (byte)(sign.days % 7 + 1);
			sign.lastTime = DateTime.UtcNow;
			PPlayer changed = Grant(player, GiftReader.GetInstance().GetTable(SignInData.FIRST_DAY_GIFT_ID + sign.days - 1));
			return new object[] { 0, sign, changed };
		}

		/// <summary>
		/// A code of the data file's list grants its gift, once for each player; others are refused.
		/// </summary>
		private static object[] Redeem(PPlayer player, string code)
		{
			int giftId = 0;
			foreach (string line in File.ReadAllLines(Path.Combine(s_DataDir, "redeem_codes.txt")))
			{
				string[] cells = line.Split('\t');
				if (cells.Length == 2 && cells[0] == code)
				{
					giftId = int.Parse(cells[1]);
				}
			}
			if (giftId == 0)
			{
				return new object[] { ERROR_REDEEM_CODE_INVALID };
			}
			HashSet<string> used;
			if (!s_Redeemed.TryGetValue(player, out used))
			{
				used = new HashSet<string>();
				s_Redeemed[player] = used;
			}
			if (!used.Add(code))
			{
				return new object[] { ERROR_REDEEM_CODE_USED };
			}
			return new object[] { 0, giftId, Grant(player, GiftReader.GetInstance().GetTable(giftId)) };
		}

		/// <summary>
		/// Adds a gift's gold and items to the player; answers a player record of the changed gold and
		/// items.
		/// </summary>
		public static PPlayer Grant(PPlayer player, TXTgift gift)
		{
			PPlayer changed = new PPlayer();
			player.goldCoin += gift.gold;
			changed.goldCoin = player.goldCoin;
			List<PItem> items = new List<PItem>();
			foreach (string entry in gift.items.Split(','))
			{
				string[] idNum = entry.Split(':');
				if (idNum.Length == 2)
				{
					ItemHandlers.Give(player, int.Parse(idNum[0]), int.Parse(idNum[1]), items);
				}
			}
			changed.items = items;
			return changed;
		}
	}
}
