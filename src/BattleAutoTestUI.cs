using System.IO;
using UnityEngine;

/// <summary>
/// Local text files of the test tools and settings, under a folder such as the persistent data path.
/// </summary>
public class BattleAutoTestUI : MonoBehaviour
{
	public static void DeleteLocalTxt(string path, string name)
	{
		if (File.Exists(path + name))
		{
			File.Delete(path + name);
		}
	}

	public static void SaveToLocalTxt(string path, string name, string content)
	{
		Directory.CreateDirectory(path);
		File.WriteAllText(path + name, content);
	}
}
