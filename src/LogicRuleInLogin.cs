/*
 * Shows the rules prompt and gates its start button: a tap does nothing until the tick toggle is
 * on, then it finishes the object, runs OnStartGame, and records in the profile that the rules
 * were shown.
 */
using UnityEngine.SceneManagement;
using Coerce;
using Libra.Unity;
using Libra.Ui;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
public class LogicRuleInLogin : LIBUnityUIObj<UIRuleInLogin>
{
    /// <summary>
    /// 开始游戏
    /// </summary>
    public UnityAction OnStartGame;

    public LogicRuleInLogin()
    {
    }
    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Login/UIRuleInLogin", string.Empty);
        UIScript.onTapStartGame = delegate
        {
            if(UIScript.IsTickConfirm())
            {
                Finish();
                OnStartGame();

                UserData.GetInstance().isAlreadyPopRule = true;
                UserData.GetInstance().SaveProfile();
            }
            return;
        };
    }
}
