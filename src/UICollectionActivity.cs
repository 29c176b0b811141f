/*
 * Drives the collection activity's main panel. Each button is exposed as a setter that adds a
 * caller's listener to that button. On Start it loads the banner image, fills the player's current
 * and total collection counts, and shows the event date range from event table 1. The rank and the
 * overall point total arrive separately through InitAllHavePoint, so those two texts stay unset
 * until a caller supplies them.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.tellaren.legend.net.protocol;
using UnityEngine.UI;
using UnityEngine.Events;
using Libra.Unity.UI;
using legend.battle.logic;
using g.txt;
using static g.txt.TXTFactory;

public class UICollectionActivity : MonoBehaviour {

    public bool isOpen = false;

    //关闭按钮
    [SerializeField]
    Button m_BtnEsc;
    //活動規則
    [SerializeField]
    Button m_BtnRule;
    //參與獎勵
    [SerializeField]
    Button m_BtnAward;
    //排行榜
    [SerializeField]
    Button m_BtnRank;
    //對換商店
    [SerializeField]
    Button m_BtnShop;

    //前往城堡戰
    [SerializeField]
    Button m_BtnGoTo;

    //當前所有道具的數量
    [SerializeField]
    Text m_TxtNowHave;

    //玩家已使用和持有的年獸碎片加在一起
    [SerializeField]
    Text m_TxtAllSelfHave;

    //玩家排名
    [SerializeField]
    Text m_TxtRank;

    [SerializeField]
    Text m_TxtAllHave;

    [SerializeField]
    Text m_TxtTitle;

    //倒數計時
    [SerializeField]
    Text m_TxtTimeRemain;

    //背景圖
    [SerializeField]
    RawImageGetter rawImgGetter;

    public UnityAction onGetRewards = delegate{};

    /// <summary>
    /// Setter only: each assignment adds another listener instead of replacing the earlier one, so
    /// assigning twice makes one click run both. The same holds for every button setter below.
    /// </summary>
    public UnityAction onTapEsc {
        set {
            m_BtnEsc.onClick.AddListener( value );
        }
    }

    public UnityAction onTapColletionRule {
        set {
            m_BtnRule.onClick.AddListener( value );
        }
    }

    public UnityAction onTapColletionReward {
        set {
            m_BtnAward.onClick.AddListener( value );
        }
    }

    public UnityAction onTapColletionRank {
        set {
            m_BtnRank.onClick.AddListener( value );
        }
    }

    public UnityAction onTapColletionShop {
        set {
            m_BtnShop.onClick.AddListener( value );
        }
    }

    public UnityAction onTapGoTo {
        set {
            m_BtnGoTo.onClick.AddListener( value );
        }
    }
        
    void Start(){
        // The banner URL string is split, and its second and first parts are passed to LoadImage
        // in that order.
        string[] imageUrl = RichTextManager.SplitImgUrl(GameData.GetInstance().GetImageUrlJason["activitylevel_banner_1_url"].ToString());
        rawImgGetter.LoadImage(imageUrl[1],imageUrl[0],string.Empty);

            m_TxtNowHave.text = GameData.GetInstance().collectionCoinNow+"";
            m_TxtAllSelfHave.text = GameData.GetInstance().collectionCoinTotal+"";

        // Both dates come from row 1 of the event table. ToShortDateString formats them in the
        // current culture's short date pattern.
        DateTime openTime = TimeUtil.GetDateTime(EventManagerReader.GetInstance().GetTable(1).event_start_time);
        DateTime endTime = TimeUtil.GetDateTime(EventManagerReader.GetInstance().GetTable(1).event_end_time);

         m_TxtTimeRemain.text = openTime.ToShortDateString()+"~"+endTime.ToShortDateString();
    }

    public void InitAllHavePoint(int allPoint,int rank){
        // A rank of -1 is shown as "0"; any other value is shown as given.
        if (rank == -1) {
            rank = 0;
        } 

        m_TxtRank.text = rank.ToString();
        m_TxtAllHave.text = allPoint+"";
    }
}
