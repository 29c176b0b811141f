/*
 * Runs HTTP requests through Unity's WWW class as coroutines on one hidden GameObject that
 * survives scene loads, so static callers need no MonoBehaviour of their own. Every MakeWWW
 * overload passes its arguments to the six-argument version, which starts StartWWW. That coroutine
 * calls readyToConnect, waits for the download, then calls either the success callback with a
 * LIBWWW wrapper or the error callback, and finally conenctFinish. A LIBWWW instance only exposes
 * the finished request's error, text and bytes.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;


namespace Libra.Unity
{
    public class LIBWWW
    {
        /// <summary>
        /// Host component for the coroutines; DontDestroyOnLoad keeps pending requests alive across
        /// scene changes.
        /// </summary>
        public class WWWProcess : MonoBehaviour
        {
            void Awake ()
            {
                DontDestroyOnLoad(gameObject);
            }
        }
        static WWWProcess k_WWWScript;

        public delegate void WWWDelegate(LIBWWW www);

        public delegate void VoidDelegate();

        private WWW m_WWW;

        private LIBWWW (WWW www)
        {
            m_WWW = www;
        }

        /// <summary>
        /// Runs once, before the first MakeWWW call, and creates the host object named "WWW".
        /// </summary>
        static LIBWWW()
        {
            GameObject wwwGameObj = new GameObject();
            wwwGameObj.name = "WWW";
            k_WWWScript = wwwGameObj.AddComponent<WWWProcess>();
        }

        public static void MakeWWW (string url, WWWDelegate callBack, VoidDelegate errorCallBack,VoidDelegate readyToConnect, VoidDelegate conenctFinish, bool dynamic = true)
        {
            k_WWWScript.StartCoroutine(StartWWW(url, callBack, errorCallBack,readyToConnect,conenctFinish, dynamic));
        }

        public static void MakeWWW(string url, WWWDelegate callBack, VoidDelegate errorCallBack, bool dynamic = true)
        {
            MakeWWW(url, callBack, errorCallBack, null, null, dynamic);
        }

        public static void MakeWWW(string url, WWWDelegate callBack)
        {
            MakeWWW(url, callBack, null, null, null, true);
        }

        public static void MakeWWW(string url, WWWDelegate callBack, VoidDelegate readyToConnect, VoidDelegate conenctFinish)
        {
            MakeWWW(url, callBack, null, readyToConnect, conenctFinish,true);
        }

        static IEnumerator StartWWW (string url, WWWDelegate callBack, VoidDelegate errorCallBack, VoidDelegate readyToConnect, VoidDelegate conenctFinish, bool dynamic = true)
        {
            if (readyToConnect != null)
            {
                readyToConnect();
            }

            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Pragma"] = "no-cache";
            headers["CacheControl"] = "no-cache, no-store, must-revalidate";
            WWW www = null;
            // With dynamic set, the current tick count is appended with '&', so the URL must
            // already contain a query string; the changing value makes each request URL distinct.
            if (dynamic)
            {
                www = new WWW(url + "&cdnTime=" + System.DateTime.Now.Ticks, null, headers);
            }
            else 
            {
                www = new WWW(url, null, headers);
            }

            // Suspends the coroutine until the download finishes or fails; a null or empty error
            // marks success.
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                if (callBack != null)
                {
                    callBack(new LIBWWW(www));
                }
            }
            else
            {
                UnityEngine.Debug.LogError("WWW Error : " + www.error);
                if (errorCallBack != null) 
                {
                    errorCallBack();
                }
            }

            // Runs after both success and failure, so it always pairs with readyToConnect.
            if (conenctFinish != null)
            {
                conenctFinish();
            }
        }

        public string error
        {
            get
            {
                return m_WWW.error;
            }
        }

        public string text
        {
            get
            {
                return m_WWW.text;
            }
        }

        public byte[] bytes
        {
            get 
            {
                return m_WWW.bytes;
            }
        }
    }
}
