/*
 * Drives a Unity resource update in three phases: it reads the local version record, compares it
 * with the server version list to queue zip packs, then downloads them one by one and unzips them.
 * It works through chained coroutine callbacks, not a loop: each finished download or unzip calls
 * back into the method that picks the next item. Progress lives in fields that FileUpdateManager
 * polls, and a one-second System.Timers timer turns byte counts into a speed. Two text files
 * survive restarts: the version record, holding each pack's download state, and the uncompress
 * log, listing packs still to unzip.
 */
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
	/// <summary>
	/// Receives the finished WWW request; the request is disposed once the callback returns, so its
	/// text must be read inside it.
	/// </summary>
	public delegate void HandleFinishDownload(WWW www);

	public delegate void HandleAfterDownload(DownTool dt);

	public delegate void UncompressFinishedHandle();

	/// <summary>
	/// Highest version number found in the server list; stays 0 until that list is parsed.
	/// </summary>
	private float serverCurrentVersion;

	/// <summary>
	/// Parsed from the first line of the local version record, the text after the ':'.
	/// </summary>
	private float localVersionNumber;

	private string partName;

	/// <summary>
	/// Bytes still to fetch, summed over all queued packs; used to decide whether one full pack is
	/// cheaper.
	/// </summary>
	private int needUpdateSizes;

	[HideInInspector]
	public bool downIsDone;

	private int needUpdateNum;

	private int nowUpdateNum;

	private long nowDownedSize;

	/// <summary>
	/// Reset to 100 on each pass and replaced by the real size once the download tool reports a
	/// nonzero MaxSize.
	/// </summary>
	private long needDownedSize = 100L;

	private long lastSecondDownedSize;

	[HideInInspector]
	public bool uncompressIsStart;

	[HideInInspector]
	public bool uncompressIsDone;

	/// <summary>
	/// Failures in a row for the pack at the head of the unzip list; any success resets it to 0.
	/// </summary>
	private int uncompressMistakeTime;

	private long nowUncompressSize;

	private long needUncompressSize = 100L;

	/// <summary>
	/// When true, a download counts as done only if the tool's result contains "ok", and the
	/// version files are left alone.
	/// </summary>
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

	/// <summary>
	/// Work queue of zip names, consumed from index 0; failed downloads are put back at the front.
	/// </summary>
	private List<string> maybeNeedFiles = new List<string>();

	/// <summary>
	/// Pack name (without ".zip") to expected size in bytes, read when writing the "start" entry
	/// for a pack.
	/// </summary>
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

	/// <summary>
	/// LOCAL_PATH must end with a separator: the last character is cut off to get the folder path.
	/// </summary>
	private void Init()
	{
		noNet = (downIsDone = false);
		maybeNeedFiles.Clear();
		string downloadDir = LOCAL_PATH.Remove(LOCAL_PATH.Length - 1);
		if (!File.Exists(downloadDir))
		{
			Directory.CreateDirectory(downloadDir);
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

	/// <summary>
	/// Resumes unzipping after a restart: every log line containing "start" names a zip still to
	/// unpack.
	/// </summary>
	private void CheckUncompress()
	{
		if (!File.Exists(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG))
		{
			return;
		}
		uncompressIsStart = true;
		StreamReader streamReader = new StreamReader(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
		string logText = streamReader.ReadToEnd();
		streamReader.Close();
		string[] lines = logText.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		List<string> startedFiles = new List<string>();
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Contains("start"))
			{
				isNeedUncompress = true;
				// Keeps the text before the first comma, for example "1.002.zip,start" gives
				// "1.002.zip".
				startedFiles.Add(lines[i].Remove(lines[i].IndexOf(",")));
			}
		}

		DecompressList(startedFiles);
	}

	/// <summary>
	/// Unzips the list head first, then calls itself from the finish callback with the rest. An
	/// empty list marks unzipping as done.
	/// </summary>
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
					// After a failure the same head is tried again while the count is at most 4;
					// failures 1 to 4 retry, the fifth restarts the game.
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

	/// <summary>
	/// Runs on the timer's thread once a second; the difference between byte counts one tick apart
	/// gives bytes per second.
	/// </summary>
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

	/// <summary>
	/// Entry coroutine. It waits for a network, parses the local record, then the server list, and
	/// either starts downloading or goes straight to pending unzips.
	/// </summary>
	public IEnumerator needUpdateAll()
	{
		// Polls every frame until a network is reachable, and keeps noNet set meanwhile so the UI
		// can report it.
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
		// fullHalf marks a half-downloaded full pack in the local record; halfNum counts
		// unfinished packs found there, which stay at the front of the queue.
		int fullHalf = 0;
		int halfNum = 0;
		Debug.Log("in all update!");
		maybeNeedFiles.Clear();
		localVersionNumber = 0f;
		serverCurrentVersion = 0f;
		needUpdateSizes = 0;
		// Local record format: the first line is "current version:X", then one "name,state,size"
		// line per pack, where state is "start", a byte count or "ok".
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
				string[] lines = localVersionFile.text.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines)
				{
					// Header lines, very short lines and finished ("ok") packs add nothing to the
					// queue.
					if (line.Contains("current") || line.Length < 3)
					{
						continue;
					}
					if (line.Contains("ok"))
					{
						continue;
					}
					if (line.Contains("full"))
					{
						fullHalf = 1;
					}
					string fileName = line.Substring(0, line.IndexOf(','));
					// A "start" entry has no byte count, so the remaining size is the declared
					// size minus the length of the zip already on disk.
					if (line.Contains("start"))
					{
						FileStream fileStream = File.OpenWrite(LOCAL_PATH + fileName + ".zip");
						Debug.Log(int.Parse(line.Substring(line.LastIndexOf(",") + 1)) - (int)fileStream.Length + string.Empty);
						needUpdateSizes += int.Parse(line.Substring(line.LastIndexOf(",") + 1)) - (int)fileStream.Length;
						fileStream.Close();
					}
					else
					{
						Debug.Log("add maybelist " + fileName + ".zip");
						// Middle field is bytes already fetched: "1.002,300,1000" adds 1000 - 300
						// = 700 bytes to the total.
						int fileSize = int.Parse(line.Substring(line.LastIndexOf(',') + 1));
						int downloadedSize = int.Parse(line.Substring(line.IndexOf(',') + 1, line.LastIndexOf(',') - line.IndexOf(',') - 1));
						needUpdateSizes += fileSize - downloadedSize;
					}
					if (!packSize.ContainsKey(fileName))
					{
						Debug.Log("packSize Add:" + fileName);
						packSize.Add(fileName, int.Parse(line.Substring(line.LastIndexOf(",") + 1)));
					}
					maybeNeedFiles.Add(fileName + ".zip");
					halfNum++;
				}
				localVersionNumber = float.Parse(lines[0].Substring(lines[0].IndexOf(':') + 1), CultureInfo.InvariantCulture);
			}
		}));
		Debug.Log("......................................." + localVersionNumber);
		// The tick-based query value makes each request URL differ from the last one.
		string serverVersionPath = SERVER_URL + SERVER_VERSION_FILE + "?random=" + DateTime.Now.Ticks;
		yield return StartCoroutine(DownLoadFiles(serverVersionPath, delegate (WWW serverVersionFile)
		{
			Debug.LogError("server Version Path:" + SERVER_URL + SERVER_VERSION_FILE);
			// A reply shorter than 5 characters counts as a failed fetch, and the whole update is
			// started again through the manager.
			if (serverVersionFile.text.Length < 5)
			{
				Debug.Log(SERVER_URL + SERVER_VERSION_FILE);
				Debug.Log("server Version txt<5:" + serverVersionFile.text);
				FileUpdateManager.GetInstance().StartUpdate();
			}
			else
			{
				Debug.LogError("server Version txt:" + serverVersionFile.text);
				// Server lines are "version=size"; lines containing "full" are skipped in this
				// loop.
				string[] lines = serverVersionFile.text.Split(new string[1] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines)
				{
					Debug.Log("......:" + line);
					if (line.Length > 0)
					{
						if (line.Contains("full"))
						{
							continue;
						}
						Debug.Log(line.Substring(0, line.IndexOf('=')));
						float version = float.Parse(line.Substring(0, line.IndexOf('=')), CultureInfo.InvariantCulture);
						// Keeps the larger of the two, so serverCurrentVersion ends as the highest
						// version seen.
						serverCurrentVersion = ((!(serverCurrentVersion < version)) ? serverCurrentVersion : version);
						if (version > localVersionNumber)
						{
							if (!packSize.ContainsKey(version.ToString("0.000")))
							{
								Debug.Log("packSize Add:" + version.ToString("0.000"));
								packSize.Add(version.ToString("0.000"), int.Parse(line.Substring(line.IndexOf('=') + 1)));
							}
							needUpdateSizes += int.Parse(line.Substring(line.IndexOf('=') + 1));
							// Inserting each newer pack at the same index reverses list order:
							// with halfNum 0, "1.003" then "1.002" gives [1.002.zip, 1.003.zip].
							maybeNeedFiles.Insert(halfNum, line.Substring(0, line.IndexOf('=')) + ".zip");
						}
						else
						{
							// Stops at the first entry not newer than the local version, so only
							// the leading run of newer entries is queued.
							break;
						}
					}
				}
				// The full-pack size is read from the second-to-last line of the server list.
				int fullLineIndex = lines.Length - 2;
				int fullSize = int.Parse(lines[fullLineIndex].Substring(lines[fullLineIndex].IndexOf('=') + 1));
				// When the local version is ahead of the server, the queue is replaced by the
				// server's full pack alone.
				if (serverCurrentVersion < localVersionNumber && !packSize.ContainsKey("full" + serverCurrentVersion.ToString("0.000")))
				{
					packSize.Add("full" + serverCurrentVersion.ToString("0.000"), fullSize);
					needUpdateSizes = fullSize;
					maybeNeedFiles.Clear();
					maybeNeedFiles.Insert(0, "full" + serverCurrentVersion.ToString("0.000") + ".zip");
				}
				if (maybeNeedFiles.Count > 0)
				{
					isNeedUpLoad = true;
					Debug.LogError("需要更新");
					if (!packSize.ContainsKey("full" + serverCurrentVersion.ToString("0.000")))
					{
						packSize.Add("full" + serverCurrentVersion.ToString("0.000"), fullSize);
					}
					else
					{
						packSize["full" + serverCurrentVersion.ToString("0.000")] = fullSize;
					}
					// Switches to the full pack when it is smaller than the summed increments, or
					// when a full pack was half-downloaded and the local version is older; stale
					// full zips are deleted first.
					if (fullSize < needUpdateSizes || (localVersionNumber < serverCurrentVersion && fullHalf == 1))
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
					// Fixes the total for progress; nowUpdateNum is later derived as total minus
					// what is left in the queue.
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

	/// <summary>
	/// Handles the queue head, then its callback calls back in through
	/// DownLoadNeedFilesIsInMoblieNetwork, so this forms the download loop.
	/// </summary>
	private void DownLoadNeedFiles(int needNum, string versionTxt)
	{
		// Set when the player turned down a download over mobile data; the update is left and the
		// game is entered.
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
			// Writes a "name,start,size" entry before the download so an interrupted run can
			// resume it.
			if (!isRepair)
			{
				if (fileName.Contains("part"))
				{
					string packName = fileName.Remove(fileName.LastIndexOf('.'));
					// For part packs the version is the name before the last '_':
					// "1.002_part1.zip" gives "1.002".
					string versionNumber = (packName.Contains("full") ? serverCurrentVersion.ToString("0.000") : packName.Remove(packName.LastIndexOf("_")));
					updateLocalPartVersionTxt(versionNumber, packName + ",start," + packSize[packName]);
				}
				else
				{
					string packName = fileName.Remove(fileName.LastIndexOf('.'));
					string versionNumber = (packName.Contains("full") ? serverCurrentVersion.ToString("0.000") : packName);
					updateLocalVersionTxt(versionNumber, packName + ",start," + packSize[packName]);
				}
			}
			StartCoroutine(DownByTools(LOCAL_PATH + fileName, SERVER_URL + fileName, delegate(DownTool dt)
			{
				Debug.Log("新增或修改文件：" + fileName);
				bool isDownloaded;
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
						// An empty result from the tool counts as a failure and the version record
						// is not touched.
						if (dt.RValue != null && !dt.RValue.Equals(string.Empty))
						{
							isDownloaded = updateLocalPartVersionTxt(versionNumber, fileName.Remove(fileName.LastIndexOf('.')) + "," + dt.RValue);
						}
						else
						{
							isDownloaded = false;
						}
					}
					else
					{
						if (dt.RValue != null && !dt.RValue.Equals(string.Empty))
						{
							isDownloaded = updateLocalVersionTxt(versionNumber, fileName.Remove(fileName.LastIndexOf('.')) + "," + dt.RValue);
						}
						else
						{
							isDownloaded = false;
						}
					}
				}
				else
				{
					isDownloaded = (dt.RValue.Contains("ok") ? true : false);
				}
				Debug.Log(isDownloaded.ToString());
				// The counter restarts whenever a different file fails, so it counts failures in a
				// row of one file only; losing the network resets it.
				if (!isDownloaded)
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
				// Two failures in a row of the same file end the update and restart the game.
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

	/// <summary>
	/// Rewrites the local version record: it sets the header version, replaces the line for this
	/// pack or any "full" line, or else appends one. It returns true only when the new entry
	/// contains "ok", and then queues the zip for unzipping.
	/// </summary>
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
			string versionText = streamReader.ReadToEnd();
			streamReader.Close();
			streamReader.Dispose();
			string[] lines = versionText.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			if (!lines[0].Equals("current version:" + versionNum))
			{
				lines[0] = "current version:" + versionNum;
			}
			int replaced = 0;
			lines[0] += Environment.NewLine;
			for (int i = 1; i < lines.Length; i++)
			{
				Debug.Log("versiom " + i + ":" + lines[i]);
				if (lines[i].Length <= 1)
				{
					continue;
				}
				if (lines[i].Contains("full"))
				{
					lines[i] = modifyString;
					replaced = 1;
				}
				// Lines are matched by the pack name before the first comma of modifyString.
				if (lines[i].Contains(modifyString.Substring(0, modifyString.IndexOf(','))))
				{
					lines[i] = modifyString;
					replaced = 1;
				}
				lines[i] += Environment.NewLine;
			}
			versionText = string.Concat(lines);
			// No line matched, so the entry is appended at the end.
			if (replaced == 0)
			{
				versionText = versionText + modifyString + Environment.NewLine;
			}
			StreamWriter streamWriter = new StreamWriter(LOCAL_PATH + VERSION_FILE);
			streamWriter.Write(versionText);
			streamWriter.Close();
			Debug.Log("localVersionFlag:" + replaced);
		}
		if (modifyString.Contains("ok"))
		{
			string fileName = modifyString.Remove(modifyString.IndexOf(',')) + ".zip";
			ModifyNeedUncompress(fileName);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same scheme as updateLocalVersionTxt for part packs, with lines in the form
	/// "partName:version;entry" keyed by partName.
	/// </summary>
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
			int replaced = 0;
			StreamReader streamReader = new StreamReader(LOCAL_PATH + PART_VERSION_FILE);
			string partVersionText = streamReader.ReadToEnd();
			streamReader.Close();
			string[] lines = partVersionText.Split(new string[1] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Length <= 1)
				{
					continue;
				}
				if (lines[i].Contains(partName))
				{
					replaced = 1;
					lines[i] = partName + ":" + versionNumber + ";" + modifyString;
				}
				lines[i] += Environment.NewLine;
			}
			partVersionText = string.Concat(lines);
			if (replaced == 0)
			{
				partVersionText = partVersionText + partName + ":" + versionNumber + ";" + modifyString + Environment.NewLine;
			}
			StreamWriter streamWriter = new StreamWriter(LOCAL_PATH + PART_VERSION_FILE);
			streamWriter.Write(partVersionText);
			streamWriter.Close();
			Debug.Log("localPartVersionFlag:" + replaced);
		}
		if (modifyString.Contains("ok"))
		{
			string fileName = modifyString.Remove(modifyString.IndexOf(',')) + ".zip";
			ModifyNeedUncompress(fileName);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends "name.zip,start" to the uncompress log, creating the folder and the file when
	/// absent; CheckUncompress reads these lines back.
	/// </summary>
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
			string logText = streamReader.ReadToEnd();
			streamReader.Close();
			logText = logText + fileName + ",start" + Environment.NewLine;
			StreamWriter streamWriter = new StreamWriter(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
			streamWriter.Write(logText);
			streamWriter.Close();
		}
	}

	/// <summary>
	/// Runs the unzip on a background thread and polls its counters once a second for the progress
	/// fields. After joining the thread it updates the failure count and calls f.
	/// </summary>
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
		// The thread has already reported it is done, so this join only waits for it to exit.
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

	/// <summary>
	/// Downloads a file with DownTool on a background thread, restarting the thread until it ends
	/// cleanly, the player declines mobile data, or the network is gone. URLs not starting with 'h'
	/// skip downloading and go straight to f.
	/// </summary>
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
					// MaxSize stays 0 until the tool knows the file size, so the progress fields
					// keep their old values until then.
					if (dt.MaxSize != 0)
					{
						needDownedSize = dt.MaxSize;
						nowDownedSize = dt.UpdatedSize;
					}
					yield return 0;
					// On mobile data without prior consent the tool is paused and a dialog is
					// shown once per attempt. Button 1 resumes it and allows mobile downloads from
					// then on; any other choice ends the download and sets playerRestartNoWifi.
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
				// Any other ending, for example a stop with the network still up, starts another
				// attempt with the same DownTool.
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
