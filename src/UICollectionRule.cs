/*
 * Runs a popup that shows either the activity rules or the reward tiers, as chosen by SetType. In
 * reward mode the personal and all-player tier tables are copied into lists, and one
 * ComCollectionReward row is instantiated per entry of the longer list. The two toggles then
 * refill those rows with personal (type 1) or all-player (type 2) tiers. Points must be set
 * through SetSelfPointAndAllPoint before InitRankReward, because each row receives them when it is
 * created.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Timers;
using System.Collections.Generic;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using static g.txt.TXTFactory;
using g.txt;

public class UICollectionRule : BaseUGUI
{
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Button confirmBtn;

    public Transform ruleItemParents;
    public GameObject rulePanleObj;
    public GameObject ruleItemTempelate;

    public GameObject rewardParent;

    public Text selfPointText;
    public Text allPointText;

    public GameObject rewardPanleObj;
    public Text titleText;
    public Toggle firstRewardToggle;
    public Toggle weekRewardToggle;

    public GameObject selfRankObj;
    public GameObject templateRankObj;


    private PTournament selfPT;

    public Image frameBgImg;

    private bool _isRule;
	public int ruleNum = 7;
	private List<GameObject> itemList = new List<GameObject>();
	private List<TXTcollectionall> tableListAll = new List<TXTcollectionall> ();
	private List<TXTcollectionpersonal> tableListPersonal = new List<TXTcollectionpersonal> ();
	/// <summary>
	/// This starting value is replaced in Start by need_item_id of entry 1 in the all-player table.
	/// </summary>
	private int collectionId = 99003;

    private int selfPoint;
    private int allPoint;

    public delegate void OnGetRewardRequest(int rewardType,int tableID);
    public OnGetRewardRequest GetRewardRequest;

    public UnityAction onEsc {
        set {
            escBtn.onClick.AddListener (value);
        }
    }

    public UnityAction onConfirm {
        set {
            confirmBtn.onClick.AddListener (value);
        }
    }

    void Start () {
        // Toggles are wired only in reward mode, so SetType must run before Start for this check
        // to see the mode.
        if (!_isRule)
        {
            ToggleInit();
            
        }
        SetRule();
        collectionId = CollectionAllReader.GetInstance().TableDic[1].need_item_id;
    }

    public void SetSelfPointAndAllPoint(int battlePoint){
        // The player's own points come from the stored running total; only the overall figure is
        // passed in.
        selfPoint = GameData.GetInstance().collectionCoinTotal;
        allPoint = battlePoint;
        selfPointText.text = selfPoint+"";
        allPointText.text = allPoint+"";
    }

    public void SetType(bool isRule){
        _isRule = isRule;
        if (isRule)
        {
            titleText.text = LocalizationManager.GetInstance().GetString("${UI_ARE_14}");
            rulePanleObj.SetActive(true);
            rewardPanleObj.SetActive(false);
        }else
        {
            titleText.text = LocalizationManager.GetInstance().GetString("${UI_ARE_16}");
            rewardPanleObj.SetActive(true);
            rulePanleObj.SetActive(false);
        }
    }

    private void ToggleInit()
    {   
        firstRewardToggle.onValueChanged.AddListener(HandleTglSelfReward);
        weekRewardToggle.onValueChanged.AddListener(HandleTglAllReward);
        // Turning the first toggle on fires HandleTglSelfReward if it was off, which shows the
        // personal tiers and the player's own row.
        firstRewardToggle.isOn = true;
    }

    private void Update(){
    }

    void HandleTglSelfReward(bool isOn)
    {
        if (isOn)
        {
            RefreshItem(1);
            ShowSelfCollectionObj();
        }
    }

    void HandleTglAllReward(bool isOn)
    {
        if (isOn)
        {
            RefreshItem(2);
            ShowSelfCollectionObj();
        }
    }
	
	private void SetRule(){
		List<string[]> list = new List<string[]> ();
        string[] strs = new string[1]{
            LocalizationManager.GetInstance().GetString ("${EVENT_COLLECT_ITEM_RULE}")
        };
        list.Add(strs );

        ruleItemParents.GetComponent<ArenaRuleLayout>().SetChildren (list);
	}

	public void InitRankReward(){
		int maxNum = 0;
		Dictionary<int,TXTcollectionall> tableDicAll = CollectionAllReader.GetInstance ().TableDic;
		Dictionary<int,TXTcollectionpersonal> tableDicPersonal = CollectionPersonalReader.GetInstance ().TableDic;
		foreach (TXTcollectionall table in tableDicAll.Values) {
			tableListAll.Add (table);
		}
		foreach (TXTcollectionpersonal table in tableDicPersonal.Values) {
			tableListPersonal.Add (table);
		}
        // The row count is the larger of the two table sizes, so one set of rows can serve either
        // toggle; e.g. 5 all-player and 3 personal tiers give 5 rows.
        if (tableListAll.Count > tableListPersonal.Count) {
            maxNum = tableListAll.Count;
        } else {
            maxNum = tableListPersonal.Count;
        }
		// Rows are created from the last index down, so itemList[0] holds the last table entry;
		// RefreshItem fills rows in the same reversed order.
		for (int i = maxNum-1; i >= 0; i--) {
			GameObject item = GameObject.Instantiate (templateRankObj);
            if (tableListAll.Count > tableListPersonal.Count) {
                item.GetComponent<ComCollectionReward> ().SetData (tableListAll [i],selfPoint,allPoint);
            } else {
                item.GetComponent<ComCollectionReward> ().SetData (tableListPersonal [i],selfPoint,allPoint);
            }
            
			// Each row reports a claim through GetRewardRequest, and the null check lets the popup
			// run with no listener attached.
			item.GetComponent<ComCollectionReward> ().OnReceiveBtn = delegate(int rewardType,int id) {
				if(GetRewardRequest != null){
					GetRewardRequest(rewardType,id);
				}
			};

            // Assigning parent keeps the world scale, so the local scale is reset to one after
            // reparenting.
            item.transform.parent = rewardParent.transform;
            item.transform.localScale = UnityEngine.Vector3.one;
            itemList.Add(item);
		}
        RefreshItem (1);
	}

	public void RefreshItem(int rewardType){
        int j = 0;
        int maxNum = tableListAll.Count;
        if (tableListAll.Count < tableListPersonal.Count) {
            maxNum = tableListPersonal.Count;
        }
        // Type 1 fills rows from the personal list and any other type from the all-player list.
        // Entries are taken last to first into rows from index 0, then rows past the list length
        // are hidden. With 3 personal tiers and 5 rows, rows 0-2 get entries 2, 1 and 0, and rows
        // 3-4 are hidden.
        if (rewardType == 1) {
            for (int i = tableListPersonal.Count-1; i >= 0; i--) {

                itemList [j].SetActive (true);
                // The table that is not in use is passed as null.
                itemList[j].GetComponent<ComCollectionReward>().RefreshData(null,tableListPersonal [i],rewardType);
                j++;
            }
            if(tableListPersonal.Count < itemList.Count){
                for(int i = tableListPersonal.Count;i < itemList.Count;i++){
                    itemList[i].SetActive(false);
                }
            }
        }else{
            for (int i = tableListAll.Count-1; i >= 0; i--) {

                itemList [j].SetActive (true);
                itemList[j].GetComponent<ComCollectionReward>().RefreshData(tableListAll [i],null,rewardType);
                j++;
            }
            if(tableListAll.Count < itemList.Count){
                for(int i = tableListAll.Count;i < itemList.Count;i++){
                    itemList[i].SetActive(false);
                }
            }
        }
	}

    /// <summary>
    /// Picks the player's tier from selfPoint, so SetSelfPointAndAllPoint must run first. It then
    /// fills the own-rank row but keeps it hidden until ShowSelfCollectionObj.
    /// </summary>
    public void SetSelfRank(){
        TXTcollectionpersonal table = CollectionPersonalReader.GetInstance().GetTable(1);
        // The scan starts at key 1 and runs to Count, and keeps the last tier whose
        // need_item_num is strictly below selfPoint. It falls back to table 1 when none match.
        for (int i = 1; i <= CollectionPersonalReader.GetInstance().TableDic.Count; i++) {
            // Keys must run without gaps from 1 to Count, since each is looked up directly. With
            // need_item_num 0, 100 and 500 on keys 1-3 and selfPoint 300, key 2 is kept; with
            // selfPoint 100 only key 1 matches, because equality does not count.
            if(selfPoint > CollectionPersonalReader.GetInstance().TableDic[i].need_item_num){
                table = CollectionPersonalReader.GetInstance().TableDic[i];
            }
        }
        
        selfRankObj.GetComponent<ComCollectionReward>().SetSelf(table);
        selfRankObj.SetActive(false);
    }

    public void ShowSelfCollectionObj(){
        // Sets the frame and the reward list's grandparent to fixed sizes to make room for the
        // own-rank row, which is then shown.
        frameBgImg.GetComponent<RectTransform>().sizeDelta = new Vector2(725,385);
        rewardParent.transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(722,370);
        selfRankObj.SetActive(true);
    }
}
