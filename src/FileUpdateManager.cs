/*
 * Lazily created singleton that creates the prefab carrying FileUpdate, fills in its server and
 * local paths, and starts, restarts or destroys it. Init must run before StartUpdate or any
 * restart method, since they use the component it sets. The getters expose the component's
 * progress fields and return -1 or false once DestroyObj has cleared it.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class FileUpdateManager
{
	private string severUrl;

	private string _downLoadFolder;

	private string _uncompressFolder;

	protected static FileUpdateManager instance;

	protected GameObject downLoadObj;

	protected FileUpdate fileUpdateScript;

	/// <summary>
	/// Created on first call.
	/// </summary>
	public static FileUpdateManager GetInstance()
	{
		if (instance == null)
		{
			instance = new FileUpdateManager();
		}
		return instance;
	}

	public void StartUpdate()
	{
		fileUpdateScript.StartAllUpdate();
	}

	public void RestartWhenMistake()
	{
		Restart(severUrl);
	}

	/// <summary>
	/// Drops the updater object and enters the game without finishing the update.
	/// </summary>
	public void RestartGame()
	{
		UnityEngine.Object.DestroyImmediate(downLoadObj);
		LegendRoot.GetInstance().GotoEnterGame();
	}

	/// <summary>
	/// Full reset: deletes the whole download folder and the part record in the uncompress folder,
	/// then builds a new updater for the given URL and starts it.
	/// </summary>
	public void Restart(string url)
	{
		Debug.LogError("delete!!!!");
		Directory.Delete(fileUpdateScript.LOCAL_PATH, true);
		File.Delete(fileUpdateScript.LOCAL_UNCOMPRESS_PATH + fileUpdateScript.PART_VERSION_FILE);
		UnityEngine.Object.DestroyImmediate(downLoadObj);
		Init(url, _downLoadFolder, _uncompressFolder);
		StartUpdate();
	}

	/// <summary>
	/// Builds a new updater with the stored settings; the version record on disk lets it resume
	/// where the last one stopped.
	/// </summary>
	public void GoOnUpdate()
	{
		UnityEngine.Object.DestroyImmediate(downLoadObj);
		Init(severUrl, _downLoadFolder, _uncompressFolder);
		StartUpdate();
	}

	public void RestartUncompress()
	{
		UnityEngine.Object.DestroyImmediate(downLoadObj);
		File.Delete(fileUpdateScript.LOCAL_UNCOMPRESS_PATH + fileUpdateScript.PART_VERSION_FILE);
		Init(severUrl, _downLoadFolder, _uncompressFolder);
		StartUpdate();
	}

	public void Init(string url, string downLoadFolder = "downloads", string uncompressFolder = "")
	{
		severUrl = url;
		_downLoadFolder = downLoadFolder;
		_uncompressFolder = uncompressFolder;
		downLoadObj = UnityEngine.Object.Instantiate(Resources.Load("UpLoad/UpLoadObj") as GameObject);
		fileUpdateScript = downLoadObj.GetComponent<FileUpdate>();
		fileUpdateScript.SERVER_URL = severUrl;
		Debug.Log("server url:" + fileUpdateScript.SERVER_URL);
		fileUpdateScript.LOCAL_URL = "file://" + Application.persistentDataPath + "/" + downLoadFolder + "/";
		fileUpdateScript.LOCAL_PATH = Application.persistentDataPath + "/" + downLoadFolder + "/";
		// No separator is added here, so a nonempty uncompressFolder needs its own trailing '/'.
		fileUpdateScript.LOCAL_UNCOMPRESS_PATH = Application.persistentDataPath + "/" + uncompressFolder;
	}

	public bool GetIsNetBroken()
	{
		return fileUpdateScript != null && fileUpdateScript.noNet;
	}

	/// <summary>
	/// -1 means no updater exists.
	/// </summary>
	public int GetNeedUploadNum()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NeedUpdateNum;
		}
		return -1;
	}

	public int GetNowDownedNum()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NowUpdateNum;
		}
		return -1;
	}

	public long GetNowDownSize()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NowDownedSize;
		}
		return -1L;
	}

	public long GetDownSpeed()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.outSpeed;
		}
		return -1L;
	}

	public long GetNeedDownSize()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NeedDownedSize;
		}
		return -1L;
	}

	public long GetNeedUncompressSize()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NeedUncompressSize;
		}
		return -1L;
	}

	public long GetNowUncompressedSize()
	{
		if (fileUpdateScript != null)
		{
			return fileUpdateScript.NowUncompressSize;
		}
		return -1L;
	}

	public string GetNowUncompressName()
	{
		return fileUpdateScript.uncompressFileName;
	}

	public bool GetIsUncompressing()
	{
		return fileUpdateScript != null && fileUpdateScript.uncompressIsStart;
	}

	public bool GetDownIsDone()
	{
		return fileUpdateScript != null && fileUpdateScript.downIsDone;
	}

	public bool GetunCompressIsDone()
	{
		return fileUpdateScript != null && fileUpdateScript.uncompressIsDone;
	}

	public bool IsNeedUpload()
	{
		return fileUpdateScript != null && fileUpdateScript.isNeedUpLoad;
	}

	public bool IsNeedUncompress()
	{
		return fileUpdateScript != null && fileUpdateScript.isNeedUncompress;
	}

	public bool GetUncompressIsStart()
	{
		return fileUpdateScript != null && fileUpdateScript.uncompressIsStart;
	}

	/// <summary>
	/// After this every guarded getter returns -1 or false until Init runs again.
	/// </summary>
	public void DestroyObj()
	{
		Object.Destroy(downLoadObj);
		downLoadObj = null;
		fileUpdateScript = null;
	}

	/// <summary>
	/// Stores the URL in AssetsUrl.txt and returns true only when the stored text equals it
	/// exactly; otherwise the file is overwritten with the new URL and false is returned.
	/// </summary>
	private bool IsSameAssetsUrl(string assetsUrl)
	{
		string path = Application.persistentDataPath + "/AssetsUrl.txt";
		if (File.Exists(path))
		{
			FileStream fileStream = File.Open(path, FileMode.OpenOrCreate);
			int length = (int)fileStream.Length;
			byte[] buffer = new byte[length];
			int bytesRead = fileStream.Read(buffer, 0, length);
			string savedUrl = Encoding.UTF8.GetString(buffer);
			fileStream.Close();
			if (savedUrl == assetsUrl)
			{
				return true;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(assetsUrl);
			fileStream = File.Open(path, FileMode.Create);
			fileStream.Write(bytes, 0, bytes.Length);
			fileStream.Flush();
			fileStream.Close();
			return false;
		}
		FileStream fileStream2 = File.Open(path, FileMode.Create);
		byte[] bytes2 = Encoding.UTF8.GetBytes(assetsUrl);
		fileStream2.Write(bytes2, 0, bytes2.Length);
		fileStream2.Flush();
		fileStream2.Close();
		return false;
	}
}
