/*
 * Lists six-man characters from the controller in an icon grid and forwards the choice to the
 * controller as a list index. Skip passes -1 instead, and back returns to the map. A one-second
 * isSwithingScene lock stops repeated taps from starting a scene change twice.
 */
using UnityEngine;
using System.Collections;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
/// <summary>
/// UISixManList 界面
/// 显示如下:六人列表
/// </summary>
public class UISixManList : BaseUGUI
{
    private UISixManListController mController;
    public GameObject skipBtn;
    public GameObject backBtn;
    public UnityEngine.UI.Text hintText;

    /// <summary>
    /// Keeps the typed controller used by every handler below.
    /// </summary>
    public new void SetController(UISixManListController controller)
    {
        mController = controller;
    }
    /// <summary>
    /// True for one second after a choice or skip; taps are ignored while it is set.
    /// </summary>
    public bool isSwithingScene = false;

    [SerializeField]
    private ComIconLayoutGroup m_Layout;
    void Start()
    {
        if (hintText != null)
        {
            hintText.text = string.Empty;
        }
        AddBtnDelegateEvent(skipBtn, OnSkipBtn);
        AddBtnDelegateEvent(backBtn, OnBackBtn);
        isSwithingScene = false;
    }
    void Destroy()
    {

    }
    /// <summary>
    /// 设置六人的信息，根据List展示出相应的数据。
    /// </summary>
    public void SetSixManData()
    {
        if (mController.sixManList == null)
            return;
        ComSelectSixman select = ComSelect.Build<ComSelectSixman>(m_Layout.gameObject);
        select.onSelectSixMan = OnSixManListItems;
        m_Layout.SetSelectHandler(select);
        var iconViewList = LegendSixmanIcon.Create(mController.sixManList);
        m_Layout.SetIconData(iconViewList);
        m_Layout.Build(goCompare: false);

    }
    /// <summary>
    /// 策出item的选择事件
    /// </summary>
    /// <param name="pcharacter">六人信息</param>
    private void OnSixManListItems(PCharacter pcharacter)
    {
        // Starts the lock before navigating, so a second tap during the transition is dropped.
        if (false == isSwithingScene)
        {
            StartCoroutine(ResumeButton());

            Debug.Log("点击");
            int pos = -1;
            for (int i = 0; i < mController.sixManList.Count; i++)
            {
                // Matches on both id and playerId; the matching position is what GotoChooseArmy
                // receives.
                if (pcharacter.id == mController.sixManList[i].id
                 && pcharacter.playerId == mController.sixManList[i].playerId)
                {
                    pos = i;
                    Debug.Log("点击中" + pos);
                    mController.GotoChooseArmy(pos);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 选择跳过按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnSkipBtn(GameObject obj)
    {
        if (false == isSwithingScene)
        {
            StartCoroutine(ResumeButton());
            // Skipping clears any previously chosen six-man character before going on with none.
            BattleOriginalInfo.GetInstance().SixManCharacter = null;
            mController.GotoChooseArmy(-1);//-1代表不选择六人
        }
    }

    /// <summary>
    /// The back button is not blocked by the lock.
    /// </summary>
    private void OnBackBtn(GameObject obj)
    {
        mController.BackToMap();
    }

    /// <summary>
    /// Sets the lock, waits one second of scaled time, then clears it.
    /// </summary>
    IEnumerator ResumeButton()
    {
        isSwithingScene = true;
        yield return new WaitForSeconds(1.0f);
        isSwithingScene = false;
    }
}
