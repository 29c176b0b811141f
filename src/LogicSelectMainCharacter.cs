/*
 * Main character selection screen. Tapping enter sends a FirstCharacterRequest with the chosen
 * index and stores initCharacterId locally. Any response on id 1038 opens gacha. The receiver is
 * cancelled on destroy.
 */
using Libra.Unity.UI;
using UnityEngine;
using Libra.Unity;

/// <summary>
/// 选择主角的界面逻辑控制器
/// </summary>
public class LogicSelectMainCharacter : LIBUnityUIObj<UISelectMainCharacter> {

    protected override void OnCreate() {
        base.OnCreate();
        SetPrefab("UI/SelectMainCharacter/UISelectMainCharacter", string.Empty);
        UIScript.onTapEnterGame = () => {
            int charIndex = UIScript.mainCharacterIndex;//选择第几个主角
            UnityEngine.Debug.Log("pos "+charIndex);
            NetworkManager.GetHandler().SendRequest(new FirstCharacterRequest(charIndex, string.Empty));   // 发送选择主角的请求
            // The index maps to charIndex * 4 + 2, e.g. index 0 gives 2 and index 1 gives 6.
            GameData.GetInstance().Player.initCharacterId = (short)(charIndex * 4 + 2);
            FrConstantAction.UpdateRoleInfo(ConstantData.GameID.ToString(), ConstantData.UID, ConstantData.ServerId, "1");
        };
        NetworkManager.GetHandler().RegisterResponseReceiver(1038, OnMsgGetFirstCharacter); // 获取是否选过主角
        UIScript.Refresh();
        // A stored player name is shown only when one exists.
        if (GameData.GetInstance().playerName != null) {
            UIScript.RefreshName(GameData.GetInstance().playerName);
        }
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(1038, OnMsgGetFirstCharacter);

    }

    private void OnMsgGetFirstCharacter(LResponse response) {
        LegendRoot.GetInstance().GotoGacha(); // 跳转到抽卡界面
    }
}
