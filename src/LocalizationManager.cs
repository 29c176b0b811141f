using System.Collections.Generic;
using g.txt;
using UnityEngine;
using static g.txt.TXTFactory;

/// <summary>
/// Localized strings of the current language. A key is written "${KEY}" or bare; a value takes its
/// arguments as {0}, {1}...; a key that no table holds shows as written.
/// </summary>
public class LocalizationManager
{
	private static LocalizationManager m_Instance;
	private Dictionary<string, string> m_Strings = new Dictionary<string, string>();

	public string currentLanguage = "Chinese";

	public static LocalizationManager GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new LocalizationManager();
		}
		return m_Instance;
	}

	public void SetLanguage(SystemLanguage language)
	{
		switch (language)
		{
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
			currentLanguage = "Chinese";
			break;
		case SystemLanguage.ChineseTraditional:
			currentLanguage = "ChineseTraditional";
			break;
		case SystemLanguage.Japanese:
			currentLanguage = "Japanese";
			break;
		default:
			currentLanguage = "English";
			break;
		}
	}

	/// <summary>
	/// The language table's suffix: cn, tw, jp or en.
	/// </summary>
	public string GetLanguageSuffix()
	{
		switch (currentLanguage)
		{
		case "Chinese":
			return "cn";
		case "ChineseTraditional":
			return "tw";
		case "Japanese":
			return "jp";
		default:
			return "en";
		}
	}

	/// <summary>
	/// Adds the rows of a language table of the current language; a key already held takes the new value.
	/// </summary>
	public void LoadLanguage(string path)
	{
		GTXTStorage storage = new GTXTStorage();
		switch (GetLanguageSuffix())
		{
		case "cn":
			TXTFactory.Load(path, storage, new TXTlanguage_cn());
			foreach (TXTlanguage_cn row in storage.GetList<TXTlanguage_cn>())
			{
				m_Strings[row.locid] = row.value;
			}
			break;
		case "tw":
			TXTFactory.Load(path, storage, new TXTlanguage_tw());
			foreach (TXTlanguage_tw row in storage.GetList<TXTlanguage_tw>())
			{
				m_Strings[row.locid] = row.value;
			}
			break;
		case "jp":
			TXTFactory.Load(path, storage, new TXTlanguage_jp());
			foreach (TXTlanguage_jp row in storage.GetList<TXTlanguage_jp>())
			{
				m_Strings[row.locid] = row.value;
			}
			break;
		default:
			TXTFactory.Load(path, storage, new TXTlanguage_en());
			foreach (TXTlanguage_en row in storage.GetList<TXTlanguage_en>())
			{
				m_Strings[row.locid] = row.value;
			}
			break;
		}
	}

	public string GetString(string key, params object[] args)
	{
		string id = key;
		if (id.StartsWith("${") && id.EndsWith("}"))
		{
			id = id.Substring(2, id.Length - 3);
		}
		string value;
		if (!m_Strings.TryGetValue(id, out value))
		{
			return key;
		}
		value = value.Replace("\\n", "\n");
		if (args.Length == 0)
		{
			return value;
		}
		return string.Format(value, args);
	}
}
