/*
 * Loads the character-selection scene bundle. Once it loads, the game resets the time scale, opens
 * character selection and plays city music.
 */
using Libra.Unity.UI;
using UnityEngine;
using Libra.Unity;

/// <summary>
/// 选择场景的界面控制起
/// </summary>
public class LogicSelectScene : ComLevelObj {

    protected override void OnCreate() {
        base.OnCreate();


        LoadLevelByAssetbundle("juesexuanze");
    }

    protected override void OnLevelLoadFinish() {
        base.OnLevelLoadFinish();
        // Time scale goes back to 1 before the selection UI opens.
        Time.timeScale = 1;
        LegendRoot.GetInstance().ActiveObj(new LogicSelectMainCharacter());
        AudioManager.GetInstance().PlayMusic("Audio/BGM/City");
    }
}
