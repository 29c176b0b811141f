/*
 * Popup announcing a raid boss from its text id. The battle button sets the raid battle type and
 * goes to the city, and the escape button closes the popup.
 */
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;

public class LogicRaidBossAppear : LIBUnityUIObj<UIRaidBossAppear>
{
    private int raidBossTxtId;
    public LogicRaidBossAppear(int txtId)
    {
        raidBossTxtId = txtId;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Fiend/UIRaidBossAppear", string.Empty);
        UIScript.onEscBtn = () => { Finish(); };
        // Only the battle type is set here, and the popup is not finished before the city is
        // opened.
        UIScript.onBattleBtn = () => {
            BattleOriginalInfo.GetInstance().BattleType = (int)LBattleType.EVIL_BOSS_RAID_BATTLE;
            LegendRoot.GetInstance().GotoCity();
        };
        UIScript.SetData(raidBossTxtId);
    }

    protected override bool GetPop()
    {
        return true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();


    }
}
