using System.IO;
using System.Text;
using UnityEngine;

namespace g.save
{
	/// <summary>
	/// Local key-value data, one file a key under the save folder. The ...WithPid forms keep a value
	/// per player (account and server); a number is expected there, so a missing one reads "0".
	/// </summary>
	public class SaveDataByKeyValue
	{
		private static string m_SavePath = Application.persistentDataPath + "/SaveData/";

		public static void SetSavePath(string path)
		{
			m_SavePath = path;
		}

		public static void SetBytes(string key, byte[] bytes)
		{
			Directory.CreateDirectory(m_SavePath);
			File.WriteAllBytes(Path.Combine(m_SavePath, key), bytes);
		}

		public static byte[] GetBytes(string key)
		{
			string path = Path.Combine(m_SavePath, key);
			if (!File.Exists(path))
			{
				return null;
			}
			return File.ReadAllBytes(path);
		}

		public static void DeleteKey(string key)
		{
			File.Delete(Path.Combine(m_SavePath, key));
		}

		public static void SetString(string key, string value)
		{
			SetBytes(key, Encoding.UTF8.GetBytes(value));
		}

		public static string GetString(string key)
		{
			byte[] bytes = GetBytes(key);
			return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
		}

		public static void SetStringWithPid(string key, string value)
		{
			SetString(PidKey(key), value);
		}

		public static string GetStringWithPid(string key)
		{
			byte[] bytes = GetBytes(PidKey(key));
			return bytes == null ? "0" : Encoding.UTF8.GetString(bytes);
		}

		private static string PidKey(string key)
		{
			return ConstantData.UID + "_" + ConstantData.ServerId + "_" + key;
		}
	}
}
