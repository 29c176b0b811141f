/*
 * Shows the collection ranking list and switches every built rank icon between a score view and a
 * reward view as the toggles change. InitRankList stores the ranking, fills the player's own row
 * and builds the icon list through the layout. The resulting IconView list is kept so the toggle
 * handlers can reach each icon's ComCollectionRankIcon. GetRankColor maps a rank tier to a fixed
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Timers;
using System.Collections.Generic;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;
using static g.txt.TXTFactory;
using g.txt;
public class UICollectionRank : BaseUGUI
{
    [SerializeField]
    private Button escBtn;
    public Toggle allRankToggle;
    public Toggle selfMidToggle;
    public Toggle rewardToggle;
    public Image selfRankImg;



    //排行榜 layout
    [SerializeField]
    private ComIconLayoutGroup m_Layout;
    //周边排行榜 layout
    [SerializeField]
    private ComIconLayoutGroup m_Layout_SelfMid;
    [SerializeField]
    private ComCollectionRankIcon m_SelfIcon;

    public delegate void OnGetRewardRequest(int rewardType,int tableID);
    public OnGetRewardRequest GetRewardRequest;

    /// <summary>
    /// Holds the last ranking passed to InitRankList. It is reused to build the list if the
    /// all-rank toggle turns on before any icons exist.
    /// </summary>
    List<PRank> pRankTopList = new List<PRank>();

    /// <summary>
    /// Holds the IconView list from the latest RefreshUI; it stays empty until the first build.
    /// </summary>
    List<IconView> rankIconView = new List<IconView>();


    public UnityAction onEsc {
        set {
            escBtn.onClick.AddListener (value);
        }
    }

    void Start () {
        ToggleInit();
    }

    public void SetSelfPointAndAllPoint(int battlePoint){
    }

        public void SetType(bool isRule){
        }

    private void ToggleInit(){
        allRankToggle.onValueChanged.AddListener(HandleTglAllRank);
        selfMidToggle.onValueChanged.AddListener(HandleTglSelfMidRank);
        rewardToggle.onValueChanged.AddListener(HandleTglReward);
        // Listeners are attached first so that turning the toggle on here runs HandleTglAllRank.
        // Unity raises onValueChanged only when the value actually changes, so a toggle already on
        // in the scene does not trigger it.
        allRankToggle.isOn = true;
    }

    private void Update(){
    }

    void HandleTglAllRank(bool isOn)
    {
        if (isOn)
        {
            // If icons are already built, only their panels are switched back to scores; otherwise
            // the whole list is built from the stored ranking.
            if (rankIconView.Count != 0)
            {
                RefreshScore();
            }else
            {
                RefreshUI(pRankTopList);
            }
        }
    }

    void HandleTglSelfMidRank(bool isOn)
    {
        if (isOn)
        {
            RefreshReward();
        }
    }

    void HandleTglReward(bool isOn)
    {
        if (isOn)
        {
            RefreshReward();
        }
    }
    /// <summary>
    /// 初始化全体排行榜
    /// </summary>
    /// <param name="ptrList">Rank data.</param>
    public void InitRankList(List<PRank> ptrList,int selfrank,int selfItemNum){
        this.pRankTopList = ptrList;
        m_SelfIcon.SetSelf (selfrank,selfItemNum);
        RefreshUI(ptrList);
    }

    public void RefreshUI(List<PRank> rankList)
    {        
        // Replacing rankIconView here makes later toggle changes act on this list and not on an
        // earlier one.
        var iconDataList = LegendCollectionRankIcon.Create(rankList);
        rankIconView = iconDataList;
        m_Layout.SetIconData(iconDataList);
        m_Layout.Build(true, false);
    }

    public void RefreshReward()
    {
        for (int i = 0; i < rankIconView.Count; i++)
        {
            // Entries whose comIcon is still null have no instantiated icon and are skipped.
            if (rankIconView[i].comIcon != null)
            {
                rankIconView[i].comIcon.GetComponent<ComCollectionRankIcon>().OpenRewardPanel();
            }
        }
    }

    public void RefreshScore()
    {
        for (int i = 0; i < rankIconView.Count; i++)
        {
            if (rankIconView[i].comIcon != null)
            {
                rankIconView[i].comIcon.GetComponent<ComCollectionRankIcon>().OpenScorePanel();
            }
        }
    }

    public Color GetRankColor(TXTcollectionrank table){
        Color color;
        // Matches on the tier's lowest rank. 1001 and 5001 share a colour, and any unlisted
        // rank_min gets the default. Channels are written as 0-255 and divided by 255 for Unity's
        // 0-1 range, e.g. rank_min 11 gives (28, 227, 210)/255.
        switch (table.rank_min) {
        case 1001:
        case 5001:
            color = new Color(192f/255f,211f/255f,167f/255f);
            break;
        case 501:
            color = new Color(144f/255f,226f/255f,163f/255f);
            break;
        case 201:
            color = new Color(161f/255f,241f/255f,90f/255f);
            break;
        case 101:
            color = new Color(201f/255f,255f/255f,71f/255f);
            break;
        case 11:
            color = new Color(28f/255f, 227f/255f, 210f/255f);
            break;
        case 4:
            color = new Color(51f/255f,219f/255f,255f/255f);
            break;
        case 3:
            color = new Color(107f/255f,177f/255f,255f/255f);
            break;
        case 2:
            color = new Color(255f/255f,120f/255f,120f/255f);
            break;
        case 1:
            color = new Color(254f/255f,183f/255f,54f/255f);
            break;
        default:
            color = new Color(195f/255f,163f/255f,255f/255f);
            break;
        }
        return color;
    }
}
