/*
 * Shows seven daily sign-in rewards and claims today's reward automatically. Open sets the claim
 * callback, starts a character-get handler, refreshes the view and listens for the award response.
 * Close undoes the handler and the listener only if Open ran. When the response arrives, the slot
 * for the current day plays its check animation, and a confirm dialog then lists the gift icons.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity;

public class UI7Days : MonoBehaviour
{
    public UnityEngine.Events.UnityAction onTapEsc
    {
        set
        {
            m_BtnEsc.onClick.AddListener(value);
        }
    }

    /// <summary>
    /// Does nothing until Open replaces it, so a Refresh before Open never sends a claim.
    /// </summary>
    public UnityEngine.Events.UnityAction onGetRewards = () => { };

    [SerializeField]
    Button m_BtnEsc;
    [SerializeField]
    Com7DaysReward[] m_Com7DaysRewardList;
    [SerializeField]
    GameObject m_ObjAnimBlock;

    public bool isOpen = false;

    LegendIconDialogView.NewCharacterGetHandler m_GetHandler;

    public void Open()
    {
        // Must be set before the Refresh below, because Refresh fires this callback when today's
        // reward is still unclaimed.
        onGetRewards = () =>
        {
            NetworkManager.GetHandler().SendRequest(new SevenDayGetAwardRequest());
        };

        m_GetHandler = new LegendIconDialogView.NewCharacterGetHandler();
        m_GetHandler.Start();
        Refresh();
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_RESP_GET_SIGNAWARD, OnGetReward);
        isOpen = true;
    }

    public void Close()
    {
        if(isOpen)
        {   
            m_GetHandler.Destroy();
            NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_RESP_GET_SIGNAWARD, OnGetReward);
            isOpen = false;
        }
    }

    void OnGetReward(LResponse response)
    {
        PlayChecking(GameData.GetInstance().Get7Day(), m_GetHandler);
    }

    public void Refresh()
    {
        var rewards = GameData.GetInstance().Get7DaysRewards();
        var count = rewards.Count;
        // The loop runs over the reward count, so m_Com7DaysRewardList needs at least that many
        // entries.
        for (int i = 0; i < count; i++)
        {
            var singInData = rewards[i];
            var day7UI = m_Com7DaysRewardList[i];
            day7UI.Set(singInData);
        }

        if(!GameData.GetInstance().IsGet7DayRewardToday())
        {
            onGetRewards.Invoke();
        }
    }

    public void PlayChecking(int day, LegendIconDialogView.NewCharacterGetHandler getHandler)
    {
        // The blocker stays active until the animation callback runs. Day is one-based, so day 3
        // plays slot index 2.
        m_ObjAnimBlock.SetActive(true);
        m_Com7DaysRewardList[day - 1].PlayChecking((SignInData signdata) => {
            LegendRoot.GetInstance().PopConfirmIconDialog(LocalizationManager.GetInstance().GetString("${UI_ACH_16}"), LocalizationManager.GetInstance().GetString("${UI_EQU_35}"), signdata.giftData.BuildDataIconList(), getHandler, null, string.Empty, 18);
            m_ObjAnimBlock.SetActive(false);
            });
    }

}
