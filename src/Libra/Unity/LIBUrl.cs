/*
 * Downloads a file once and caches it under the persistent data folder, optionally checking a
 * remote MD5 text file to drop a stale local copy first. Create hands out one shared instance per
 * file name while a load is pending. StartLoad begins the work, and callers poll isLoadOk, then
 * read buffer. When loading finishes, successfully or not, the instance is removed from the pool.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Libra.Unity
{
    /// <summary>
    /// URL类
    /// </summary>
    public class LIBUrl
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName"></param>
        private LIBUrl(string url, string fileName, string md5FileName = "")
        {
            Debug.Log("fileName " + fileName);
            m_Url = url;
            m_FileName = fileName;
            m_MD5FileName = md5FileName;

        }

        /// <summary>
        /// url缓存池
        /// </summary>
        private static Dictionary<string, LIBUrl> k_UrlDic = new Dictionary<string, LIBUrl>();

        /// <summary>
        /// 创建一个url
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static LIBUrl Create(string url, string fileName, string md5FileName = "")
        {
            // Pooled by fileName only, so a second Create with a different url but the same
            // fileName returns the first instance.
            LIBUrl re = null;
            if (k_UrlDic.ContainsKey(fileName))
            {
                re = k_UrlDic[fileName];
            }
            else
            {
                re = new LIBUrl(url, fileName, md5FileName);
                k_UrlDic.Add(fileName, re);
            }
            return re;
        }

        /// <summary>
        /// 加载成功字段
        /// </summary>
        public bool isLoadOk = false;

        /// <summary>
        /// 数据
        /// </summary>
        public byte[] buffer;

        /// <summary>
        /// 加载地址
        /// </summary>
        private string m_Url;

        /// <summary>
        /// 文件名
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// Empty means the MD5 check is skipped and a cached file is used as is.
        /// </summary>
        private string m_MD5FileName;

        /// <summary>
        /// 已经开始加载字段
        /// </summary>
        private bool b_StartLoad = false;

        /// <summary>
        /// 开始加载
        /// </summary>
        public void StartLoad()
        {
            // Repeated calls on one instance start nothing new.
            if (b_StartLoad)
                return;
            b_StartLoad = true;

            if (string.IsNullOrEmpty(m_MD5FileName))
            {
                _LoadFile();
            }
            else
            {
                Debug.Log("start loadurlMD5Txt " + m_Url + m_MD5FileName);
                // m_Url is concatenated directly with the file name, so it must end with the
                // separator the server expects.
                LIBWWW.MakeWWW(m_Url + m_MD5FileName, (LIBWWW www) =>
                {
                    string urlMD5Txt = www.text;
                    Debug.Log("urlMD5Txt " + urlMD5Txt);
                    if (LIBFile.IsPersistentFileExit(m_MD5FileName))
                    {
                        Debug.Log("load local md5 ");
                        byte[] localMD5File = LIBFile.LoadPersistentFile(m_MD5FileName);
                        string localMD5Txt = Encoding.UTF8.GetString(localMD5File, 0, localMD5File.Length);

                        // Exact string comparison; on any difference both local files are deleted
                        // so _LoadFile downloads again. The remote MD5 text is then saved whether
                        // or not it changed.
                        if (!localMD5Txt.Equals(urlMD5Txt))
                        {
                            Debug.Log("delete local");
                            LIBFile.DeletePersistentFile(m_MD5FileName);
                            LIBFile.DeletePersistentFile(m_FileName);
                        }
                    }
                    Debug.Log("save md5 ");
                    LIBFile.SavePersistentFile(m_MD5FileName, Encoding.UTF8.GetBytes(urlMD5Txt));
                    this._LoadFile();
                }, () =>
                {
                    // If the MD5 request takes this path, loading goes ahead with whatever local
                    // copy exists.
                    this._LoadFile();
                });
            }

        }

        /// <summary>
        /// A persistent copy is preferred; otherwise the file is downloaded and saved there for
        /// next time.
        /// </summary>
        private void _LoadFile()
        {
            if (LIBFile.IsPersistentFileExit(m_FileName))//本地存在这个资源
            {
                Debug.Log("load local file ");
                buffer = LIBFile.LoadPersistentFile(m_FileName);
                isLoadOk = true;
                // Leaving the pool means a later Create builds a fresh instance that loads again.
                LIBUrl.k_UrlDic.Remove(m_FileName);
            }
            else
            {
                Debug.Log("load url file " + m_Url + m_FileName);
                //读取
                LIBWWW.MakeWWW(m_Url + m_FileName, (LIBWWW www) =>
                {
                    Debug.Log("load url file ok");
                    buffer = www.bytes;
                    LIBFile.SavePersistentFile(m_FileName, buffer);
                    isLoadOk = true;
                    LIBUrl.k_UrlDic.Remove(m_FileName);
                }, () =>
                {
                    // On failure isLoadOk is still set and buffer is left as it was, null unless
                    // set earlier, so callers must check buffer.
                    isLoadOk = true;
                    LIBUrl.k_UrlDic.Remove(m_FileName);
                });
            }
        }

    }

    /// <summary>
    /// Keeps its GameObject alive across scene loads.
    /// </summary>
    class WWWProcess : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
