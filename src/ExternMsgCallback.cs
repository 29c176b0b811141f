/*
 * Keeps a lazily created MonoBehaviour singleton on a GameObject with a fixed name that survives
 * scene loads, and forwards application pause and resume to TapDB.
 */
using UnityEngine;

/// <summary>
/// 这个类会绑定到ExternMsgCallback对象上,让我们能接收数据
/// </summary>
public class ExternMsgCallback : MonoBehaviour
{

    //定义对象名称
    public const string OBJ_NAME = "ExternMsgCallback";
    private static ExternMsgCallback mInstance = null;
    /// <summary>
    /// Set before the lookup, so only the first GetInstance call searches or creates; later calls
    /// return mInstance as it stands, even if it has since become null.
    /// </summary>
    private static bool IsCreateInstance = false; //是否已经创建了实例对象
    public static ExternMsgCallback GetInstance()
    {
        if (!IsCreateInstance)
        {
            //是否第一次创建，如果是就实例化
            IsCreateInstance = true;
            if (mInstance == null)
            {
                // Reuses an existing object with this name and adds the component if it lacks one;
                // otherwise creates the object.
                GameObject go = GameObject.Find(OBJ_NAME);
                if (go != null)
                {
                    mInstance = go.GetComponent<ExternMsgCallback>();
                    if (mInstance == null)
                        mInstance = go.AddComponent<ExternMsgCallback>();
                }
                else
                {
                    go = new GameObject(OBJ_NAME);
                    mInstance = go.AddComponent<ExternMsgCallback>();
                }
                DontDestroyOnLoad(go); //设置该物体不会被销毁
            }

        }
        //把已经创建的实例化对象返回
        return mInstance;
    }

    private void Output(string result)
    {
        Debug.LogError("From Eclipse:" + result);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // A false pauseStatus means the application has come back to the foreground.
        if (!pauseStatus)
        {
            TapDB.onResume(); //切回游戏
        }
        else
        {
            TapDB.onStop();   //平台切出游戏
        }

        Debug.Log("OnApplicationPause");
    }
}
