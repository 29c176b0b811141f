/*
 * Controls the fiend screen. It wires the UI's buttons to open the shop and the skill panels, and
 * it starts a battle. A battle start stores the fiend info, opens a formation screen capped at six
 * characters, and sends the battle request once that screen confirms.
 */
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;
using com.tellaren.legend.net.protocol;

/// <summary>
///     幻魔领域的逻辑类
/// </summary>
public class LogicFiend : LIBUnityUIObj<UIFiend>
{
    private FiendData m_FiendData = new FiendData();

    public LogicFiend()
    {
        
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Fiend/UIFiend", string.Empty);
        UIScript.onTapFiendShop = () =>{
        
            LegendRoot.GetInstance().ActiveObj(new LogicFiendShop());
        };

        // Replaces the instance made by the field initializer, so UIScript.Init receives a fresh
        // FiendData on each creation.
        m_FiendData = new FiendData();
        UIScript.onEsc = OnEsc;
        UIScript.onTapStartBattle = OnStartBattle;
        UIScript.onTapActiveSkill = OpenActiveSkillPanel;
        UIScript.onTapPassiveSkill = () => { UIScript.OpenPassiveSkillPanel(); };
        UIScript.onTapSkillDesc = OpenActiveSkillPanel;
        UIScript.onTapCancelSkillPanel = () => { UIScript.OpenCloseSkillPanel(); };
        UIScript.Init(m_FiendData);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    private void OnStartBattle()
    {
        BattleOriginalInfo.GetInstance().SetFiendData(m_FiendData.fiendInfo);
        var formation = new LogicFormationCompiled(false);
        // Caps the fiend battle formation at six characters.
        formation.ModifyMaxCharacter(6);
        formation.sendBattleRequestHandle = OnSendBattleRequest;
        LegendRoot.GetInstance().ActiveObj(formation);
    }

    /// <summary>
    /// The level, friend and position arguments from the formation screen are ignored; the request
    /// carries only the attacker formation stored in BattleOriginalInfo.
    /// </summary>
    private void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion)
    {
        NetworkManager.GetHandler().SendRequest(new StartInFiendBattleRequest(BattleOriginalInfo.GetInstance().AttackerFormationList));
    }

    private void OnEsc()
    {
        Finish();
    }

    private void OpenActiveSkillPanel()
    {
        UIScript.OpenActiveSkillPanel();
    }
}
