using quicksdk;
using UnityEngine;
using Libra;
using TellarenIap;
    
public class QKHandle : QuickSDKListener
{

    //定义对象名称
    public const string OBJ_NAME = "QKHandle";
    private static QKHandle mInstance = null;
    private static bool IsCreateInstance = false; //是否已经创建了实例对象

    bool isPop = false;

    private void Start()
    {
        QuickSDK.getInstance().setListener(this);
    }

    public override void onInitSuccess()
    {
        Debug.Log("QuickSDKListener onInitSuccess");
    }

    public override void onInitFailed(ErrorMsg errMsg)
    {
        Debug.Log("QuickSDKListener onInitFailed");
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        Debug.Log("QuickSDKListener onLoginSuccess");
        FrLoginHelper.QuickLoginCallBack(1, userInfo);
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        Debug.Log("QuickSDKListener onLoginFailed");
        FrLoginHelper.QuickLoginCallBack(0, null);
    }

    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        Debug.Log("QuickSDKListener onSwitchAccountSuccess");
        LegendRoot.GetInstance().GotoEnterGame();
    }

    public override void onLogoutSuccess()
    {
        Debug.Log("QuickSDKListener onLogoutSuccess");
        LegendRoot.GetInstance().GotoEnterGame();
    }

    public override void onPaySuccess(PayResult payResult)
    {
        
        Debug.Log("QuickSDKListener onPaySuccess");
        FrIapUtils.GetInstance().QuickCallBack("0");
    }

    public override void onPayCancel(PayResult payResult)
    {
        Debug.Log("QuickSDKListener onPayCancel");
        FrIapUtils.GetInstance().QuickCallBack("1");
    }

    public override void onPayFailed(PayResult payResult)
    {
        Debug.Log("QuickSDKListener onPayFailed");
        FrIapUtils.GetInstance().QuickCallBack("2");
    }

    // SDK退出结果回调
    public override void onExitSuccess()
    {
        Debug.Log("QuickSDKListener onExitSuccess");
        QuickSDK.getInstance().exitGame();
    }

    private void Update()
    {

#if UNITY_ANDROID
        //判定Android返回按钮
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //在QuickSDK渠道插件中，如果该渠道没有提供退出接口,渠道的值与QuickSDK的isChannelHasExitDialog 一致
            Debug.Log("Quick Exit");
            if (QuickSDK.getInstance().isChannelHasExitDialog())
            {
                QuickSDK.getInstance().exit();
            }
            else
            {
                if(!isPop)
                {
                    isPop = true;
                    LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_SYS_84}"), (AlertDialog alertDialog, byte whichBtn, int dialogID) =>
                    {
                        alertDialog.Cancel();
                        isPop = false;
                        switch (whichBtn)
                        {
                            //确认退出，先退出QuickSDK, 游戏才会接收到退出回调onExitSuccess， 在回调内关闭游戏
                            case 1:
                                QuickSDK.getInstance().exit();
                                break;
                            default:
                                return;

                        }
                    });
                }

            }
            
        }
#endif
    }

    /// <summary>
    /// 这个类会绑定到QKHandle对象上,让我们能接收数据
    /// </summary>
    public static QKHandle GetInstance()
    {
        if (!IsCreateInstance)
        {
            //是否第一次创建，如果是就实例化
            IsCreateInstance = true;
            if (mInstance == null)
            {
                GameObject go = GameObject.Find(OBJ_NAME);
                if (go != null)
                {
                    mInstance = go.GetComponent<QKHandle>();
                    if (mInstance == null)
                        mInstance = go.AddComponent<QKHandle>();
                }
                else
                {
                    go = new GameObject(OBJ_NAME);
                    mInstance = go.AddComponent<QKHandle>();
                }
                DontDestroyOnLoad(go); //设置该物体不会被销毁
            }

        }
        //把已经创建的实例化对象返回
        return mInstance;
    }
}
