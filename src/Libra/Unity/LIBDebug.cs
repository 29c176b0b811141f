/*
 * Forwards messages to Unity's Debug.Log, LogWarning and LogError only while EnableLog is true.
 */
using UnityEngine;

namespace Libra.Unity
{
    //debug类
    public class LIBDebug {

        /// <summary>
        /// Static bool, so false until set; until then every call here is dropped.
        /// </summary>
        public static bool EnableLog;

        public static void Log(object message)
        {
            Log(message, null);
        }

        public static void Log(object message, Object context)
        {
            if (EnableLog)
            {
                Debug.Log(message, context);
            }
        }

        public static void LogError(object message)
        {
            LogError(message, null);
        }

        public static void LogError(object message, Object context)
        {
            if (EnableLog)
            {
                Debug.LogError(message, context);
            }
        }

        public static void LogWarning(object message)
        {
            LogWarning(message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            if (EnableLog)
            {
                Debug.LogWarning(message, context);
            }
        }
    }
}
