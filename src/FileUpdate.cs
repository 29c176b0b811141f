using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Libra;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Timer = System.Timers.Timer;

public class FileUpdate : MonoBehaviour
{
	public delegate void HandleFinishDownload(WWW www);

	public delegate void HandleAfterDownload(DownTool dt);

	public delegate void UncompressFinishedHandle();

	private float serverCurrentVersion;

	private float localVersionNumber;

	private string partName;

	private int needUpdateSizes;

	[HideInInspector]
	public bool downIsDone;

	private int needUpdateNum;

	private int nowUpdateNum;

	private long nowDownedSize;

	private long needDownedSize = 100L;

	private long lastSecondDownedSize;

	[HideInInspector]
	public bool uncompressIsStart;

	[HideInInspector]
	public bool uncompressIsDone;

	private int uncompressMistakeTime;

	private long nowUncompressSize;

	private long needUncompressSize = 100L;

	private bool isRepair;

	public bool noNet;

	public bool isNeedUpLoad;

	public bool isNeedUncompress;

	[HideInInspector]
	public string SERVER_URL = string.Empty;

	public string VERSION_FILE = "versions.txt";

	public string SERVER_VERSION_FILE = "versions_new.txt";

	public string PART_VERSION_FILE = "part_versions.txt";

	[HideInInspector]
	public string LOCAL_URL = string.Empty;

	[HideInInspector]
	public string LOCAL_PATH = string.Empty;

	[HideInInspector]
	public string LOCAL_UNCOMPRESS_PATH = string.Empty;

	public string LOCAL_UNCOMPRESS_LOG = "needUncompress.txt";

	private List<string> maybeNeedFiles = new List<string>();

	private Dictionary<string, int> packSize = new Dictionary<string, int>();

	public string uncompressFileName = string.Empty;

	public int NeedUpdateNum => needUpdateNum;

	public int NowUpdateNum => nowUpdateNum;

	public long NowDownedSize => nowDownedSize;

	public long NeedDownedSize => needDownedSize;

	public long NowUncompressSize => nowUncompressSize;

	public long NeedUncompressSize => needUncompressSize;

	private void Start()
	{
		Init();
	}

	private void Init()
	{
		noNet = (downIsDone = false);
		maybeNeedFiles.Clear();
		string text = LOCAL_PATH.Remove(LOCAL_PATH.Length - 1);
		if (!File.Exists(text))
		{
			Directory.CreateDirectory(text);
		}
	}

	private void Update()
	{
	}

	public void StartAllUpdate()
	{
		StartCoroutine(needUpdateAll());
	}

	private string lastFileName = string.Empty;

	private void CheckUncompress()
	{
		if (!File.Exists(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG))
		{
			return;
		}
		uncompressIsStart = true;
		StreamReader streamReader = new StreamReader(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
		string text = streamReader.ReadToEnd();
		streamReader.Close();
		string[] array = text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		List<string> list = new List<string>();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].Contains("start"))
			{
				isNeedUncompress = true;
				list.Add(array[i].Remove(array[i].IndexOf(",")));
			}
		}

		DecompressList(list);
	}

	private void DecompressList(List<string> needDecompressList)
	{
		if (needDecompressList.Count == 0)
		{
			uncompressIsStart = false;
			isNeedUncompress = false;
			uncompressIsDone = true;
		}
		else
		{
			StartCoroutine(uncompressPackage(LOCAL_PATH + needDecompressList[0], LOCAL_UNCOMPRESS_PATH,
				delegate
				{
					if (uncompressMistakeTime > 0)
					{
						if (uncompressMistakeTime <= 4)
						{
							DecompressList(needDecompressList);
						}
						else
						{
							FileUpdateManager.GetInstance().RestartGame();
						}
					}
					else
					{
						needDecompressList.RemoveAt(0);
						uncompressMistakeTime = 0;
						DecompressList(needDecompressList);
					}
				}
			));
		}
	}

	private void TimerUp(object sender, System.Timers.ElapsedEventArgs e)
	{
		try
		{
			outSpeed = nowDownedSize - lastSecondDownedSize;
			lastSecondDownedSize = nowDownedSize;
		}
		catch (Exception ex)
		{
			Debug.LogError("执行定时到点事件失败:" + ex.Message);
		}
	}

	public IEnumerator needUpdateAll()
	{
		while (Application.internetReachability == NetworkReachability.NotReachable)
		{
			noNet = true;
			yield return 0;
		}
		noNet = false;
		Timer tt = new Timer(1000.0)
		{
			AutoReset = true,
			Enabled = true
		};
		tt.Elapsed += TimerUp;
		needUpdateNum = 0;
		nowUpdateNum = 0;
		nowDownedSize = 0L;
		needDownedSize = 100L;
		uncompressMistakeTime = 0;
		nowUncompressSize = 0L;
		needUncompressSize = 100L;
		int fullHalf = 0;
		int halfNum = 0;
		Debug.Log("in all update!");
		maybeNeedFiles.Clear();
		localVersionNumber = 0f;
		serverCurrentVersion = 0f;
		needUpdateSizes = 0;
		yield return StartCoroutine(DownLoadFiles(LOCAL_URL + VERSION_FILE, delegate(WWW localVersionFile)
		{
			Debug.LogError(LOCAL_URL + VERSION_FILE);
			Debug.LogError(localVersionFile.text);
			if (localVersionFile.text.Length < 5)
			{
				Debug.LogError("no local version");
			}
			else
			{
				string[] array = localVersionFile.text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string text in array)
				{
					if (text.Contains("current") || text.Length < 3)
					{
						continue;
					}
					if (text.Contains("ok"))
					{
						continue;
					}
					if (text.Contains("full"))
					{
						fullHalf = 1;
					}
					string fileName = text.Substring(0, text.IndexOf(','));
					if (text.Contains("start"))
					{
						FileStream fileStream = File.OpenWrite(LOCAL_PATH + fileName + ".zip");
						Debug.Log(int.Parse(text.Substring(text.LastIndexOf(",") + 1)) - (int)fileStream.Length + string.Empty);
						needUpdateSizes += int.Parse(text.Substring(text.LastIndexOf(",") + 1)) - (int)fileStream.Length;
						fileStream.Close();
					}
					else
					{
						Debug.Log("add maybelist " + fileName + ".zip");
						int num = int.Parse(text.Substring(text.LastIndexOf(',') + 1));
						int num2 = int.Parse(text.Substring(text.IndexOf(',') + 1, text.LastIndexOf(',') - text.IndexOf(',') - 1));
						needUpdateSizes += num - num2;
					}
					if (!packSize.ContainsKey(fileName))
					{
						Debug.Log("packSize Add:" + fileName);
						packSize.Add(fileName, int.Parse(text.Substring(text.LastIndexOf(",") + 1)));
					}
					maybeNeedFiles.Add(fileName + ".zip");
					halfNum++;
				}
				localVersionNumber = float.Parse(array[0].Substring(array[0].IndexOf(':') + 1), CultureInfo.InvariantCulture);
			}
		}));
		Debug.Log("......................................." + localVersionNumber);
		string serverVersionPath = SERVER_URL + SERVER_VERSION_FILE + "?random=" + DateTime.Now.Ticks;
		yield return StartCoroutine(DownLoadFiles(serverVersionPath, delegate (WWW serverVersionFile)
		{
			Debug.LogError("server Version Path:" + SERVER_URL + SERVER_VERSION_FILE);
			if (serverVersionFile.text.Length < 5)
			{
				Debug.Log(SERVER_URL + SERVER_VERSION_FILE);
				Debug.Log("server Version txt<5:" + serverVersionFile.text);
				FileUpdateManager.GetInstance().StartUpdate();
			}
			else
			{
				Debug.LogError("server Version txt:" + serverVersionFile.text);
				string[] array3 = serverVersionFile.text.Split(new string[1] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string text2 in array3)
				{
					Debug.Log("......:" + text2);
					if (text2.Length > 0)
					{
						if (text2.Contains("full"))
						{
							continue;
						}
						Debug.Log(text2.Substring(0, text2.IndexOf('=')));
						float num3 = float.Parse(text2.Substring(0, text2.IndexOf('=')), CultureInfo.InvariantCulture);
						serverCurrentVersion = ((!(serverCurrentVersion < num3)) ? serverCurrentVersion : num3);
						if (num3 > localVersionNumber)
						{
							if (!packSize.ContainsKey(num3.ToString("0.000")))
							{
								Debug.Log("packSize Add:" + num3.ToString("0.000"));
								packSize.Add(num3.ToString("0.000"), int.Parse(text2.Substring(text2.IndexOf('=') + 1)));
							}
							needUpdateSizes += int.Parse(text2.Substring(text2.IndexOf('=') + 1));
							maybeNeedFiles.Insert(halfNum, text2.Substring(0, text2.IndexOf('=')) + ".zip");
						}
						else
						{
							break;
						}
					}
				}
				int num4 = array3.Length - 2;
				int num5 = int.Parse(array3[num4].Substring(array3[num4].IndexOf('=') + 1));
				if (serverCurrentVersion < localVersionNumber && !packSize.ContainsKey("full" + serverCurrentVersion.ToString("0.000")))
				{
					packSize.Add("full" + serverCurrentVersion.ToString("0.000"), num5);
					needUpdateSizes = num5;
					maybeNeedFiles.Clear();
					maybeNeedFiles.Insert(0, "full" + serverCurrentVersion.ToString("0.000") + ".zip");
				}
				if (maybeNeedFiles.Count > 0)
				{
					isNeedUpLoad = true;
					Debug.LogError("需要更新");
					if (!packSize.ContainsKey("full" + serverCurrentVersion.ToString("0.000")))
					{
						packSize.Add("full" + serverCurrentVersion.ToString("0.000"), num5);
					}
					else
					{
						packSize["full" + serverCurrentVersion.ToString("0.000")] = num5;
					}
					if (num5 < needUpdateSizes || (localVersionNumber < serverCurrentVersion && fullHalf == 1))
					{
						if (File.Exists(LOCAL_PATH + "full" + localVersionNumber.ToString("0.000") + ".zip"))
						{
							File.Delete(LOCAL_PATH + "full" + localVersionNumber.ToString("0.000") + ".zip");
						}
						if (File.Exists(LOCAL_PATH + "full.zip"))
						{
							File.Delete(LOCAL_PATH + "full.zip");
						}
						maybeNeedFiles.Clear();
						maybeNeedFiles.Insert(0, "full" + serverCurrentVersion.ToString("0.000") + ".zip");
					}
					needUpdateNum = maybeNeedFiles.Count;
					nowUpdateNum = 0;
					DownLoadNeedFilesIsInMoblieNetwork(maybeNeedFiles.Count, VERSION_FILE);
				}
				else
				{
					Debug.Log("无需下载！");
					downIsDone = true;
					CheckUncompress();
				}
			}
		}));
	}

	private void DownLoadNeedFilesIsInMoblieNetwork(int needNum, string versionTxt)
	{
		DownLoadNeedFiles(needNum, versionTxt);
	}

	private int oneFileTryNums;

	public long outSpeed;

	private bool playerRestartNoWifi;

	private void DownLoadNeedFiles(int needNum, string versionTxt)
	{
		if (playerRestartNoWifi)
		{
			LegendRoot.GetInstance().GotoEnterGame();
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			noNet = true;
			FileUpdateManager.GetInstance().StartUpdate();
		}
		else if (needNum == 0)
		{
			downIsDone = true;
			isRepair = false;
			uncompressIsDone = false;
			CheckUncompress();
		}
		else
		{
			string fileName = maybeNeedFiles[0];
			maybeNeedFiles.RemoveAt(0);
			nowUpdateNum = needUpdateNum - maybeNeedFiles.Count;
			Debug.Log(fileName);
			if (!isRepair)
			{
				if (fileName.Contains("part"))
				{
					string text = fileName.Remove(fileName.LastIndexOf('.'));
					string text2 = (text.Contains("full") ? serverCurrentVersion.ToString("0.000") : text.Remove(text.LastIndexOf("_")));
					updateLocalPartVersionTxt(text2, text + ",start," + packSize[text]);
				}
				else
				{
					string text3 = fileName.Remove(fileName.LastIndexOf('.'));
					string versionNumber = (text3.Contains("full") ? serverCurrentVersion.ToString("0.000") : text3);
					updateLocalVersionTxt(versionNumber, text3 + ",start," + packSize[text3]);
				}
			}
			StartCoroutine(DownByTools(LOCAL_PATH + fileName, SERVER_URL + fileName, delegate(DownTool dt)
			{
				Debug.Log("新增或修改文件：" + fileName);
				bool flag2;
				if (!isRepair)
				{
					string versionNumber;
					if (fileName.Contains("full"))
					{
						versionNumber = serverCurrentVersion.ToString("0.000");
					}
					else if (!fileName.Contains("part"))
					{
						versionNumber = fileName.Remove(fileName.LastIndexOf("."));
					}
					else
					{
						versionNumber = fileName.Remove(fileName.LastIndexOf("_"));
					}
					if (fileName.Contains("part"))
					{
						if (dt.RValue != null && !dt.RValue.Equals(string.Empty))
						{
							flag2 = updateLocalPartVersionTxt(versionNumber, fileName.Remove(fileName.LastIndexOf('.')) + "," + dt.RValue);
						}
						else
						{
							flag2 = false;
						}
					}
					else
					{
						if (dt.RValue != null && !dt.RValue.Equals(string.Empty))
						{
							flag2 = updateLocalVersionTxt(versionNumber, fileName.Remove(fileName.LastIndexOf('.')) + "," + dt.RValue);
						}
						else
						{
							flag2 = false;
						}
					}
				}
				else
				{
					flag2 = (dt.RValue.Contains("ok") ? true : false);
				}
				Debug.Log(flag2.ToString());
				if (!flag2)
				{
					Debug.LogError("lastFileName:" + lastFileName + " " + oneFileTryNums);
					if (lastFileName != fileName)
					{
						oneFileTryNums = 0;
						lastFileName = fileName;
					}
					oneFileTryNums++;
					if (Application.internetReachability == NetworkReachability.NotReachable)
					{
						oneFileTryNums = 0;
					}
					maybeNeedFiles.Insert(0, fileName);
				}
				if (oneFileTryNums >= 2)
				{
					FileUpdateManager.GetInstance().RestartGame();
				}
				else
				{
					DownLoadNeedFilesIsInMoblieNetwork(maybeNeedFiles.Count, versionTxt);
				}
			}));
		}
	}

	private bool updateLocalVersionTxt(string versionNum, string modifyString)
	{
		Debug.Log("modifyString:" + modifyString);
		if (!File.Exists(LOCAL_PATH + VERSION_FILE))
		{
			Debug.Log("local version file isn't exist!");
			FileStream fileStream = new FileStream(LOCAL_PATH + VERSION_FILE, FileMode.CreateNew);
			StreamWriter streamWriter = new StreamWriter(fileStream);
			streamWriter.Write("current version:" + versionNum + Environment.NewLine + modifyString + Environment.NewLine);
			streamWriter.Close();
			fileStream.Close();
		}
		else
		{
			StreamReader streamReader = new StreamReader(LOCAL_PATH + VERSION_FILE);
			string text = streamReader.ReadToEnd();
			streamReader.Close();
			streamReader.Dispose();
			string[] array = text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			if (!array[0].Equals("current version:" + versionNum))
			{
				array[0] = "current version:" + versionNum;
			}
			int num = 0;
			array[0] += Environment.NewLine;
			for (int i = 1; i < array.Length; i++)
			{
				Debug.Log("versiom " + i + ":" + array[i]);
				if (array[i].Length <= 1)
				{
					continue;
				}
				if (array[i].Contains("full"))
				{
					array[i] = modifyString;
					num = 1;
				}
				if (array[i].Contains(modifyString.Substring(0, modifyString.IndexOf(','))))
				{
					array[i] = modifyString;
					num = 1;
				}
				array[i] += Environment.NewLine;
			}
			text = string.Concat(array);
			if (num == 0)
			{
				text = text + modifyString + Environment.NewLine;
			}
			StreamWriter streamWriter2 = new StreamWriter(LOCAL_PATH + VERSION_FILE);
			streamWriter2.Write(text);
			streamWriter2.Close();
			Debug.Log("localVersionFlag:" + num);
		}
		if (modifyString.Contains("ok"))
		{
			string fileName = modifyString.Remove(modifyString.IndexOf(',')) + ".zip";
			ModifyNeedUncompress(fileName);
			return true;
		}
		return false;
	}

	private bool updateLocalPartVersionTxt(string versionNumber, string modifyString)
	{
		Debug.Log("part modify string:" + modifyString);
		if (!File.Exists(LOCAL_PATH + PART_VERSION_FILE))
		{
			Debug.Log("Local part version isn't exist");
			FileStream fileStream = new FileStream(LOCAL_PATH + PART_VERSION_FILE, FileMode.CreateNew);
			StreamWriter streamWriter = new StreamWriter(fileStream);
			streamWriter.Write(partName + ":" + versionNumber + ";" + modifyString + Environment.NewLine);
			streamWriter.Close();
			fileStream.Close();
		}
		else
		{
			int num = 0;
			StreamReader streamReader = new StreamReader(LOCAL_PATH + PART_VERSION_FILE);
			string text = streamReader.ReadToEnd();
			streamReader.Close();
			string[] array = text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].Length <= 1)
				{
					continue;
				}
				if (array[i].Contains(partName))
				{
					num = 1;
					array[i] = partName + ":" + versionNumber + ";" + modifyString;
				}
				array[i] += Environment.NewLine;
			}
			text = string.Concat(array);
			if (num == 0)
			{
				text = text + partName + ":" + versionNumber + ";" + modifyString + Environment.NewLine;
			}
			StreamWriter streamWriter2 = new StreamWriter(LOCAL_PATH + PART_VERSION_FILE);
			streamWriter2.Write(text);
			streamWriter2.Close();
			Debug.Log("localPartVersionFlag:" + num);
		}
		if (modifyString.Contains("ok"))
		{
			string fileName = modifyString.Remove(modifyString.IndexOf(',')) + ".zip";
			ModifyNeedUncompress(fileName);
			return true;
		}
		return false;
	}

	private void ModifyNeedUncompress(string fileName)
	{
		string path = LOCAL_UNCOMPRESS_PATH;
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		if (!File.Exists(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG))
		{
			FileStream fileStream = new FileStream(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG, FileMode.CreateNew);
			StreamWriter streamWriter = new StreamWriter(fileStream);
			streamWriter.Write(fileName + ",start" + Environment.NewLine);
			streamWriter.Close();
			fileStream.Close();
		}
		else
		{
			StreamReader streamReader = new StreamReader(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
			string str = streamReader.ReadToEnd();
			streamReader.Close();
			str = str + fileName + ",start" + Environment.NewLine;
			StreamWriter streamWriter2 = new StreamWriter(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
			streamWriter2.Write(str);
			streamWriter2.Close();
		}
	}

	private IEnumerator uncompressPackage(string sourceFile, string targetDirectory, UncompressFinishedHandle f)
	{
		uncompressFileName = sourceFile;
		var uc = new Uncompress(sourceFile, targetDirectory);
		uc.LOCAL_UNCOMPRESS_PATH = LOCAL_UNCOMPRESS_PATH;
		uc.LOCAL_UNCOMPRESS_LOG = LOCAL_UNCOMPRESS_LOG;
		var t = new Thread(uc.UncompressZip);
		t.IsBackground = true;
		t.Start();
		while (uc.getDoing())
		{
			nowUncompressSize = uc.nowCount;
			needUncompressSize = uc.allCount;
			Debug.Log("is doing " + nowUncompressSize + "/" + needUncompressSize);
			yield return new WaitForSeconds(1f);
		}
		t.Join();
		if (uc.getIsMistake())
		{
			uncompressMistakeTime++;
		}
		else
		{
			uncompressMistakeTime = 0;
		}
		if (f != null)
		{
			f();
		}
	}

	private IEnumerator DownLoadFiles(string url, HandleFinishDownload fun)
	{
		var www = new WWW(url);
		yield return www;
		if (fun != null)
		{
			fun(www);
		}
		www.Dispose();
	}

	private IEnumerator DownByTools(string filePath, string url, HandleAfterDownload f)
	{
		var dt = new DownTool(filePath, url);
		Debug.Log("DownByTools!");
		if (url[0] == 'h')
		{
			while (true)
			{
				var t1 = new Thread(dt.HttpDown);
				t1.IsBackground = true;
				t1.Start();
				bool isTipsPoped = false;
				while (!dt.IsDone)
				{
					if (dt.MaxSize != 0)
					{
						needDownedSize = dt.MaxSize;
						nowDownedSize = dt.UpdatedSize;
					}
					yield return 0;
					if (!isTipsPoped && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
						&& !ConstantData.isAllowMobileNetWorkDownload)
					{
						isTipsPoped = true;
						dt.isStop = true;
						LegendRoot.GetInstance().PopQueryDialogBeforeRes("推荐使用WLAN下载，检测到您当前WLAN还未打开或连接，是否继续下载?", delegate (AlertDialog alertDialog, byte whichBtn, int dialogID)
						{
							alertDialog.Cancel();
							if (whichBtn == 1)
							{
								dt.isStop = false;
								ConstantData.isAllowMobileNetWorkDownload = true;
							}
							else
							{
								dt.playerEndDownLoad = true;
								playerRestartNoWifi = true;
							}
						}, -1, "确认", "取消");
					}
				}
				if (dt.isNoNet)
				{
					noNet = true;
				}
				t1.Join();
				if (dt.isCorrectlyOver || playerRestartNoWifi || dt.isNoNet)
				{
					break;
				}
			}
		}
		if (dt != null)
		{
			f(dt);
		}
	}
}
