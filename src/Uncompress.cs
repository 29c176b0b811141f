/*
 * Extracts a zip archive into a target directory and keeps progress and throughput fields that
 * other code can poll. UncompressZip sets allCount from FileInZipCount and starts a one-second
 * timer. Each tick, TimerUp moves the kilobytes counted in speed into outSpeed. UncompressZip then
 * streams each entry to disk, updating nowFileName and nowCount as it goes. Callers read doing and
 * isMistake through getDoing and getIsMistake. After a clean run the archive is deleted and
 * modifyUncompressTxt rewrites its log line, so LOCAL_UNCOMPRESS_PATH must be set before
 * UncompressZip is called.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.UI;
using System.Timers;



public class Uncompress
{

    private bool doing;                 //正在解压状态
    private bool isMistake;             //解压异常

    public string nowFileName = string.Empty;               //当前解压文件名
    public string LOCAL_UNCOMPRESS_PATH = string.Empty;
    public string LOCAL_UNCOMPRESS_LOG = "needUncompress.txt";      //解压记录文件名

    public long nowCount = 0;                               //当前解压文件数
    public long allCount = 100;                              //全部解压文件数
    public long outSpeed = 0;                               //每秒速度
    public long speed = 0;                                  //每秒速度

    private string sourceFile;                              //解压包路径
    private string targetDirectory;                         //解压目标路径


    public Uncompress(string m_SouceFile, string m_targetDir)
    {
        // doing starts true, so a caller polling getDoing before UncompressZip runs sees the work
        // as pending.
        doing = true;
        isMistake = false;
        sourceFile = m_SouceFile;
        targetDirectory = m_targetDir;
    }

    public bool getDoing()
    {
        return doing;
    }

    public bool getIsMistake()
    {
        return isMistake;
    }

    //获取压缩包内文件数量
    private Int32 FileInZipCount(string strAimPath)
    {
        // Opens the archive for random access only to read its entry count. On failure the error
        // is logged and nCount's initial value is returned instead.
        ZipEntry zipEntry = null;
        FileStream fsObj = null;
        ZipFile zipObject = null;
        long nCount = 99;
        try
        {
            fsObj = new FileStream(strAimPath, FileMode.OpenOrCreate);
            zipObject = new ZipFile(fsObj);
            nCount = zipObject.Count;
            return Convert.ToInt32(nCount);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
        finally
        {
            // The finally closes the zip object and then the stream, whether counting succeeded or
            // threw.
            if (zipObject != null)
            {
                if (zipObject.IsUpdating)
                {
                    zipObject.CommitUpdate();
                }
                zipObject.Close();
            }
            if (fsObj != null)
            {
                fsObj.Close();
            }
            if (zipEntry != null)
            {
                zipEntry = null;
            }
        }
        return Convert.ToInt32(nCount);
    }


    /// <summary>
    /// Runs on each timer tick and publishes the kilobytes read since the previous tick. For
    /// example, 2400 KB read in that second gives outSpeed 2400 and resets speed to 0.
    /// </summary>
    private void TimerUp(object sender, ElapsedEventArgs e)
    {
        try
        {
            outSpeed = speed;
            speed = 0;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("执行定时到点事件失败:" + ex.Message);
        }
    }

    /// <summary>
    /// An exception while reading the next entry is logged, sets isMistake and yields null, which
    /// ends the entry loop.
    /// </summary>
    private ZipEntry GetZipEntry(ZipInputStream zis)
    {
        ZipEntry zeItem = null;
        try
        {
            zeItem = zis.GetNextEntry();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("!!!ex:" + ex);
            isMistake = true;
        }
        return zeItem;
    }

    public void UncompressZip()
    {
        // All state is reset here, so one instance can run UncompressZip more than once.
        nowCount = 0;
        doing = true;
        isMistake = false;

        // A missing archive counts as an error and ends the run before any directory is created or
        // the timer starts.
        if (!File.Exists(sourceFile))
        {
            isMistake = true;
            doing = false;
            return;
        }

        if (!Directory.Exists(targetDirectory))
        {
            Directory.CreateDirectory(targetDirectory);
        }

        ZipInputStream zlis = null;
        ZipInputStream filezlis = null;
        ZipEntry ze = null;
        allCount = FileInZipCount(sourceFile);
        string directoryName;
        FileStream fileSW = null;

        speed = 0;
        int interval = 1000;               //定时间隔(以毫秒为单位)
        // Elapsed is raised every 1000 ms while the timer is enabled, and AutoReset keeps it
        // repeating.
        Timer time = new Timer((double)interval);
        time.AutoReset = true;
        time.Enabled = true;
        time.Elapsed += new ElapsedEventHandler(TimerUp);

        try
        {
            // The root gets a trailing separator so the prefix test below rejects sibling folders,
            // such as target2 when the target is target.
            string targetRoot = Path.GetFullPath(targetDirectory);
            if (!targetRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                targetRoot += Path.DirectorySeparatorChar;
            }
            zlis = new ZipInputStream(File.OpenRead(sourceFile));
            // Entries are read in order from one forward-only stream, and GetZipEntry returns null
            // at the end of the archive or on an error.
            while ((ze = GetZipEntry(zlis)) != null)
            {
                // nowCount counts every entry read, including directories and skipped entries.
                nowCount++;

                directoryName = Path.Combine(targetDirectory, ze.Name);
                nowFileName = ze.Name;

                // An entry whose resolved path leaves the target root, such as a name starting
                // with ../, is logged and nothing is written for it.
                if (!Path.GetFullPath(directoryName).StartsWith(targetRoot, StringComparison.Ordinal))
                {
                    Debug.LogError("zip entry outside target directory: " + ze.Name);
                    continue;
                }

                // A name ending in a separator is a directory entry and only creates that
                // directory.
                if (directoryName.EndsWith("/") || directoryName.EndsWith("\\"))
                {
                    Directory.CreateDirectory(directoryName);
                }
                else
                {
                    // The parent folders are created first, because an entry's directories may not
                    // appear as entries of their own.
                    Directory.CreateDirectory(Path.GetDirectoryName(directoryName));
                    fileSW = File.Create(directoryName);

                    int bufferSize = 1024 * 800;
                    byte[] data = new byte[bufferSize];
                    int size = 0;
                    while (true)
                    {
                        // Read returns bytes of the current entry only and returns 0 at its end,
                        // which closes the file and moves on to the next entry.
                        size = zlis.Read(data, 0, bufferSize);
                        if (size > 0)
                        {
                            fileSW.Write(data, 0, size);
                            // speed counts whole kilobytes per read: a full 819200-byte buffer
                            // adds 800.
                            speed += size / 1024;
                        }
                        else
                        {
                            fileSW.Close();
                            break;
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("ex:" + ex);
            isMistake = true;
        }
        finally
        {
            if (fileSW != null)
            {
                fileSW.Close();
                fileSW = null;
            }
            if (zlis != null)
            {
                zlis.Close();
                zlis = null;
            }
            // ze is null only when GetZipEntry returned null. Any exception sets isMistake or
            // leaves ze set, so the archive is kept and isMistake is set.
            if (ze != null || isMistake)
            {
                Debug.LogError("ze!=null");
                isMistake = true;
                ze = null;
            }
            else
            {
                // The archive is deleted and marked done only after a complete run. The logged
                // name is the text after the last forward slash.
                File.Delete(sourceFile);
                string zipName = sourceFile.Substring(sourceFile.LastIndexOf("/") + 1);
                modifyUncompressTxt(zipName);
            }
            System.GC.Collect();
            System.GC.Collect(1);
            // doing is cleared last, so pollers see completion only after all cleanup has
            // finished.
            doing = false;
        }
    }

    private void modifyUncompressTxt(string zipName)
    {

        // The log path is LOCAL_UNCOMPRESS_PATH joined directly to the file name, so that path
        // must end with a separator.
        StreamReader sr = new StreamReader(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
        string text = sr.ReadToEnd();
        sr.Close();
        string[] nameStr = text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < nameStr.Length; i++)
        {
            if (nameStr[i].Length <= 1)
            {
                continue;
            }
            // A line such as a.zip,start becomes a.zip,ok, and other lines are kept as they are.
            if (nameStr[i].Contains(zipName + ",start"))
            {
                nameStr[i] = zipName + ",ok";
            }
            //加上换行符
            nameStr[i] += System.Environment.NewLine;
        }
        // Processed lines now end with a newline, so the rewritten file drops the empty lines that
        // were in the original.
        text = string.Concat(nameStr);
        StreamWriter sw = new StreamWriter(LOCAL_UNCOMPRESS_PATH + LOCAL_UNCOMPRESS_LOG);
        sw.Write(text);
        sw.Close();
    }

}
