/*
 * Name-entry step of role creation. Tapping enter sends the typed name when it is not empty. The
 * reply on id 1002 closes this UI, calls OnEnterGame and uploads user info. OnEnterGame is called
 * without a null check, so the creator sets it beforehand.
 */
using Libra.Unity.UI;
using UnityEngine;
using Libra.Unity;
using UnityEngine.Events;

/// <summary>
/// 创建角色选择名字
/// </summary>
public class LogicCreatName : LIBUnityUIObj<UICreatName> {
    public UnityAction OnEnterGame;
    protected string roleName;

    protected override void OnCreate() {
        base.OnCreate();
        SetPrefab("UI/SelectMainCharacter/UICreatName", string.Empty);
        UIScript.onTapEnterGame = () => {
            if (!string.IsNullOrEmpty(UIScript.nameInputed)) {
                string tempName = UIScript.nameInputed;
                // The name is kept in roleName, and the same value goes in the request.
                roleName = tempName;
                NetworkManager.GetHandler().SendRequest(new SetPlayerNameCommandRequest(tempName));
            }
        };
        NetworkManager.GetHandler().RegisterResponseReceiver(1002, OnMsgSetPlayerName); // 设置主角名字
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(1002, OnMsgSetPlayerName);
    }

    /// <summary>
    /// 设置主角名字回应监听
    /// </summary>
    /// <param name="response"></param>
    private void OnMsgSetPlayerName(LResponse response) {
        Finish();
        OnEnterGame();
        UserUploader.UploadUserInfoWhenCreateRole();
    }
}
