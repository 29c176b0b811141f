/*
 * Static helpers that read and write whole files as byte arrays, directly or through BinaryReader
 * and BinaryWriter callbacks. The Persistent variants prefix names with a "Documents" folder under
 * Application.persistentDataPath, which is created on demand. Callback-based reads and writes go
 * through a MemoryStream, so the file is read fully before parsing and written only after the
 * callback finishes.
 */
using System;
using System.IO;

using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;
using System.Security.Cryptography;

namespace Libra.Unity
{
	/// <summary>
	/// 文件类
	/// </summary>
	public class LIBFile {
		#region 获取本地数据字段
		public static string GetLocalPersistentDataPath()
		{
	        // Trailing slash lets callers append a file name directly; creation errors are
	        // swallowed and the path is returned anyway.
	        string parentDir = Application.persistentDataPath + "/Documents/";
	        try
	        {
	            if (!Directory.Exists(parentDir))//如果不存在这个文件夹
	            {
	                Directory.CreateDirectory(parentDir);//创建文件夹
	            }
	        }
	        catch (Exception)
	        {
	        }
	        return parentDir;
	    }

		public static bool IsPersistentFileExit(string name)
		{
			return IsLocalFileExit(GetLocalPersistentDataPath()+name);
		}

		public static byte[] LoadPersistentFile(string fileName)
		{
			return LoadLocalFile(GetLocalPersistentDataPath()+fileName);
		}
		#endregion
		#region 基础方法
		public static bool IsLocalFileExit(string path)
		{
			return File.Exists (path);
		}

		public static void DeleteLocalFile(string path)
		{
			File.Delete (path);
		}

	    public static void DeletePersistentFile(string name)
	    {
	        if (File.Exists(GetLocalPersistentDataPath() + name))
	        {
	            File.Delete(GetLocalPersistentDataPath() + name);
	        }
	    }

		/// <summary>
		/// Returns null when the file does not exist; otherwise the whole file is read into one
		/// buffer.
		/// </summary>
		public static byte[] LoadLocalFile(string path)
		{
			if (!IsLocalFileExit (path))
				return null;

			Stream sr = File.Open (path, FileMode.Open);
			byte[] buf = new byte[sr.Length];
			sr.Read (buf, 0, (int)sr.Length);
			sr.Close();

			return buf;
		}

		/// <summary>
		/// False when the file is missing or onRead throws, with the exception message logged; true
		/// otherwise, including when onRead is null.
		/// </summary>
		public static bool LoadLocalFile( string path, UnityAction<BinaryReader> onRead)
		{
			bool re = false;
			byte[] buf = LoadLocalFile (path);
			if (buf == null)
				return re;

			MemoryStream mstream=null;
			BinaryReader binReader = null; ;

			try
			{
				mstream = new MemoryStream(buf);
				binReader = new BinaryReader(mstream);
				
				if(onRead!=null)
				{
					onRead(binReader);
				}
				re = true;
	            return re;
			}
			catch(Exception x)
			{
	            Debug.LogError(x.Message);
	        }
			finally
			{
				if(binReader!=null)
				{
					binReader.Close();
					binReader=null;
				}
				if(mstream!=null)
				{
					mstream.Close();
					mstream=null;
				}
			}
			return re;
		}
	    public static bool LoadPersistentFile(string fileName, UnityAction<BinaryReader> onRead)
	    {
	        return LoadLocalFile(GetLocalPersistentDataPath() + fileName, onRead);
	    }

		/// <summary>
		/// path is joined to fileName by plain concatenation, so it must end with a separator;
		/// FileMode.Create overwrites an existing file.
		/// </summary>
		public static void SaveLocalFile(string path,string fileName, byte[] content)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			Stream sw = null;
			sw = File.Open (path+fileName, FileMode.Create);
			sw.Write(content,0,content.Length);

			sw.Flush();
			sw.Close();
	    }

		/// <summary>
		/// If onWrite throws, nothing is written and the message is logged; a null onWrite creates
		/// an empty file.
		/// </summary>
		public static void SaveLocalFile(string path,string fileName, UnityAction<BinaryWriter> onWrite)
		{
			MemoryStream ms = new MemoryStream ();
			BinaryWriter bw=new BinaryWriter (ms);
			byte[] buf=null;
			try
			{
				if (onWrite != null)
				{
					onWrite(bw);
				}
				buf = ms.ToArray();
				SaveLocalFile (path, fileName, buf);
			}
			catch(Exception x)
			{
				Debug.LogError(x.Message);
			}
			finally
			{
				bw.Close ();
				ms.Close ();
				bw = null;
				ms = null;
			}
		}

	    public static void SavePersistentFile(string fileName, byte[] content)
	    {
	        LIBFile.SaveLocalFile(LIBFile.GetLocalPersistentDataPath(), fileName, content);
	    }

	    public static void SavePersistentFile(string fileName, UnityAction<BinaryWriter> onWrite)
	    {
	        LIBFile.SaveLocalFile(LIBFile.GetLocalPersistentDataPath(), fileName, onWrite);
	    }
	    #endregion
	}
}
