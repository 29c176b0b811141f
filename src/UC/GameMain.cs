/*
 * Singleton that drives the UC game SDK: it sends init settings from UCConfig, opens login and
 * logout, starts payments, and uploads role data. Each call packs its arguments into an SDKParams
 * dictionary under the key names passed to UCGameSdk. ClickPay expects a JSON string whose
 * orderInfo field holds a second JSON string with the order fields.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using legend.battle.logic;
using quicksdk;
using Libra;
using LitJson;


namespace UC
{
    public class GameMain
    {
        /// <summary>
        /// Created eagerly when the class is first used, so GetInstance never returns null.
        /// </summary>
        private static GameMain me = new GameMain();

        public static GameMain GetInstance()
        {
            return me;
        }

        public GameMain()
        {

        }

        public void ClickInitSdk()
        {
            GameParamInfo gameParamInfo = new GameParamInfo();
            gameParamInfo.GameId = UCConfig.gameId;
            gameParamInfo.EnablePayHistory = UCConfig.enablePayHistory;
            gameParamInfo.EnableUserChange = UCConfig.enableUserChange;
            gameParamInfo.Orientation = UCOrientation.LANDSCAPE;

            SDKParams object_params = new SDKParams();
            object_params.Add("debugMode", UCConfig.debugMode);
            object_params.Add("gameParams", gameParamInfo);

            UCGameSdk.initSDK(object_params);
        }

        // 点击登录按钮,弹出SDK内置的登录窗口
        // 注意：login方法耗时约1s，请不要连续调用
        public void ClickLogin()
        {
            UCGameSdk.login();
        }

        // 点击登出按钮,登出游戏帐户
        public void ClickLogout()
        {
            UCGameSdk.logout();
        }

        // 点击支付按钮,设置充值相关参数,并发起请求
        public void ClickPay( string data )
        {
            log("ClickPay accountId:" + UCConfig.accountId);
            log("ClickPay data: " + data);
            JsonData jd = JsonMapper.ToObject(data);

            // orderInfo is itself JSON text, so it is parsed a second time and replaces the outer
            // object.
            jd = JsonMapper.ToObject((string)jd["orderInfo"]);

            SDKParams object_params = new SDKParams();
            // Each field is cast to string, so every one of these keys must be present as a JSON
            // string.
            object_params.Add("accountId", (string)jd["accountId"]);
            object_params.Add("amount", (string)jd["amount"]);
            object_params.Add("notifyUrl", (string)jd["notifyUrl"]);
            object_params.Add("callbackInfo", (string)jd["callbackInfo"]);
            object_params.Add("signType", (string)jd["signType"]);
            object_params.Add("sign", (string)jd["sign"]);

            UCGameSdk.pay(object_params);
        }
    
        // 点击退出按钮,退出SDK
        public void ClickExitSdk()
        {
            UCGameSdk.exitSDK();
        }

        //注意:U8SDK 2.0.1及其以上版本，建议CP在游戏完成创建角色及角色升级时调用此方法
        public void ClickSubmitRole(int lv)
        {
            SDKParams object_params = new SDKParams();
            object_params.Add("roleId", GameData.GetInstance().pid16);
            object_params.Add("roleName", GameData.GetInstance().playerName);
            object_params.Add("roleLevel", (long)lv);

            // 注册时间，请在游戏内角色创建成功（游戏用户可见的角色）后到当前时刻的时间，
            // 格式为秒级的Unix时间戳（Unix时间戳是指格林威治时间1970年01月01日00时00分00秒(北京时间1970年01月01日08时00分00秒)起至现在的总秒数）
            DateTime TimeZone = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
            // Subtracts the epoch, shifted to the device's local time zone, from the player's
            // register time; the long cast drops fractional seconds.
            long time = (long)(GameData.GetInstance().Player.registerTime - TimeZone).TotalSeconds;
            object_params.Add("roleCTime", time);

            // 区ID，请使用大于或等于的1的整数，请不要使用-1、0和字符
            object_params.Add("zoneId", ConstantData.ServerId.ToString());

            // 区名称
            object_params.Add("zoneName", "神魔01");

            // Builds key=value pairs only for the debug log; the dictionary itself is what goes to
            // the SDK.
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kvp in object_params)
            {
                sb.Append(kvp.Key);
                sb.Append("=");
                sb.Append(kvp.Value);
                sb.Append(",");
            }
            Debug.Log("ClickSubmitRole: " + sb.ToString());

            // 注意：submitRoleData方法需要在登录成功后才可以调用，上传用户和角色信息
            UCGameSdk.submitRoleData(object_params);
        }

        private string refreshOrderId()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        private void log(string msg)
        {
            Debug.Log(msg);
        }
    }
}
