// Stand-in for the game's servers: the account server (sign-in through QuickSDK or Game Center,
// the roles each account reported) and the server list, whose game address is this program's.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Libra.Unity;

namespace GameServer
{
	public class AccountHttpHandlers : IHttpHandlers
	{
		public const int OTHER_VERIFY_ERROR = 20011;

		private readonly Dictionary<string, int> m_Accounts = new Dictionary<string, int>();
		private readonly Dictionary<string, List<Dictionary<string, object>>> m_Roles = new Dictionary<string, List<Dictionary<string, object>>>();

		public void Register(HttpServer http)
		{
			http.Register("/OtherLogin", (url, body) => Json(OtherLogin(Query(url))));
			http.Register("/UploadRoleInfo", (url, body) => UploadRoleInfo(Query(url)));
			http.Register("/ServerList", (url, body) => Json(ServerList(Query(url), http.game.Port)));
		}

		private static byte[] Json(object value)
		{
			return JsonSerializer.SerializeToUtf8Bytes(value);
		}

		/// <summary>
		/// The query's values as sent: the client puts Base64 in unescaped, so '+' stays '+'.
		/// </summary>
		private static Dictionary<string, string> Query(Uri url)
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			foreach (string pair in url.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				query[eq < 0 ? pair : pair.Substring(0, eq)] = eq < 0 ? "" : pair.Substring(eq + 1);
			}
			return query;
		}

		/// <summary>
		/// The platform's user: a QuickSDK user whose token the channel signed, or a Game Center
		/// player whose md5 carries the game's salt (the LEGEND_GC_SALT setting); null if refused.
		/// </summary>
		private static string PlatformUser(string platform, string encoded)
		{
			JsonElement param;
			try
			{
				param = JsonDocument.Parse(Convert.FromBase64String(Uri.UnescapeDataString(encoded))).RootElement;
			}
			catch (Exception)
			{
				return null;
			}
			JsonElement a, b;
			if (platform == "quicksdk" && param.TryGetProperty("uid", out a) && param.TryGetProperty("token", out b))
			{
				return quicksdk.QuickSDK.Sign(a.GetString()) == b.GetString() ? "quicksdk:" + a.GetString() : null;
			}
			if (platform == "game_center" && param.TryGetProperty("gcid", out a) && param.TryGetProperty("md5", out b))
			{
				string salt = Environment.GetEnvironmentVariable("LEGEND_GC_SALT") ?? "@1234)((";
				return MD5Utils.MD5(a.GetString() + salt) == b.GetString() ? "game_center:" + a.GetString() : null;
			}
			return null;
		}

		private object[] OtherLogin(Dictionary<string, string> query)
		{
			string user = PlatformUser(query.GetValueOrDefault("p"), query.GetValueOrDefault("params", ""));
			if (user == null)
			{
				return new object[] { new Dictionary<string, object> { { "code", OTHER_VERIFY_ERROR }, { "info", "verify failed" } } };
			}
			int id;
			if (!m_Accounts.TryGetValue(user, out id))
			{
				id = 100000 + m_Accounts.Count + 1;
				m_Accounts[user] = id;
			}
			List<Dictionary<string, object>> roles = m_Roles.GetValueOrDefault(id.ToString()) ?? new List<Dictionary<string, object>>();
			string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
			Dictionary<string, object> account = new Dictionary<string, object>
			{
				{ "id", id }, { "gameId", int.Parse(query.GetValueOrDefault("gameId", "0")) }, { "deviceId", query.GetValueOrDefault("deviceId", "") },
				{ "name", "" }, { "email", "" }, { "otherId", user.Substring(user.IndexOf(':') + 1) }, { "token", token },
				{ "signature", MD5Utils.MD5(id + token) }, { "pwd", "" }, { "serverId", roles.Count > 0 ? roles[roles.Count - 1]["serverid"] : 0 },
				{ "loginString", token }, { "roleInfo", JsonSerializer.Serialize(roles) }, { "realId", "" }
			};
			return new object[] { new Dictionary<string, object> { { "code", 0 }, { "info", "" } }, account };
		}

		private byte[] UploadRoleInfo(Dictionary<string, string> query)
		{
			string uid = query.GetValueOrDefault("uid", "");
			if (!m_Roles.ContainsKey(uid))
			{
				m_Roles[uid] = new List<Dictionary<string, object>>();
			}
			int serverId = int.Parse(query.GetValueOrDefault("serverId", "0"));
			m_Roles[uid].RemoveAll(r => (int)r["serverid"] == serverId);
			m_Roles[uid].Add(new Dictionary<string, object> { { "content", Uri.UnescapeDataString(query.GetValueOrDefault("content", "")) }, { "serverid", serverId } });
			return Encoding.UTF8.GetBytes("ok");
		}

		/// <summary>
		/// Two servers on this machine's game port, the second under maintenance; a client older than
		/// 1.00 must update first.
		/// </summary>
		private static object ServerList(Dictionary<string, string> query, int gamePort)
		{
			double version;
			double.TryParse(query.GetValueOrDefault("version", "0"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out version);
			List<object> servers = new List<object>();
			string[] maintenance = { "", "10:00-12:00" };
			for (int i = 0; i < maintenance.Length; i++)
			{
				servers.Add(new Dictionary<string, object>
				{
					{ "serverId", i + 1 }, { "name", "神魔0" + (i + 1) }, { "maintenance", maintenance[i] },
					{ "gameAddress", "127.0.0.1:" + gamePort }, { "battleAddress", "127.0.0.1:" + gamePort }, { "chatAddress", "127.0.0.1:" + gamePort },
					{ "assetsAddress", "http://cdn.assets.example/china_release/Assets/android/" },
					{ "announcementAddress", "http://cdn.legend-game.example/china_release/announcement/" },
					{ "iapAddress", "http://iap.legend-game.example/" }
				});
			}
			return new Dictionary<string, object> { { "needNewVersion", version < 1.0 }, { "servers", servers } };
		}
	}
}
