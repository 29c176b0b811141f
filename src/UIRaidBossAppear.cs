/*
 * Plays the appearance screen for a raid boss; unlike the other screens, it is a plain
 * MonoBehaviour. SetData resolves the boss row by id and its enemy through the wave's enemy_5
 * slot, picks a name key and sprite by group, and fills the texts and both images. It then starts
 * the animation chain: FrameScale enlarges and fades the overlay frame, and when that tween
 * completes it hides the frame and starts the endless TitleScale loop.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 出现时的界面
/// </summary>
public class UIRaidBossAppear : MonoBehaviour
{
    [SerializeField]
    private GameObject titleScaleObj;
    [SerializeField]
    private GameObject frameScaleObj;
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Button battleBtn;
    [SerializeField]
    private Text lvTxt;
    [SerializeField]
    private Text nameTxt;
    [SerializeField]
    private Text currentHPTxt;
    [SerializeField]
    private Text AllHPTxt;
    [SerializeField]
    private Image raidBossFrame;

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onBattleBtn
    {
        set
        {
            battleBtn.onClick.AddListener(value);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetData(int txtId)
    {
        var txtRaidBoss = legend.battle.logic.RaidBossReader.GetInstance().GetTable(txtId);
        var txtEnemy = legend.battle.logic.EnemyReader.GetInstance().GetTable(legend.battle.logic.EnemyWaveReader.GetInstance().GetTable(txtRaidBoss.enemywave_id).enemy_5);
        //图标
        string groupName = "${LOC_CHARACTOR_NAME_5007}";
        // Groups outside 1 to 4 keep these fire defaults.
        string spriteName = "boss_fire";
        switch (txtRaidBoss.group)
        {
            case 1:
                groupName = "${LOC_CHARACTOR_NAME_5007}";
                spriteName = "boss_fire";
                break;
            case 2:
                groupName = "${LOC_CHARACTOR_NAME_5008}";
                spriteName = "boss_water";
                break;
            case 3:
                groupName = "${LOC_CHARACTOR_NAME_5009}";
                spriteName = "boss_ground";
                break;
            case 4:
                groupName = "${LOC_CHARACTOR_NAME_5010}";
                spriteName = "boss_wind";
                break;
        }

        //文字显示        
        nameTxt.text = LocalizationManager.GetInstance().GetString(groupName);
        lvTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_26}") + txtEnemy.lv;
        AllHPTxt.text = txtEnemy.hp + "";
        // Current HP is written as the full enemy HP; no damage is taken into account here.
        currentHPTxt.text = txtEnemy.hp + "";
        Libra.Unity.UI.PNGs.SetImage(raidBossFrame, spriteName, true);
        Libra.Unity.UI.PNGs.SetImage(frameScaleObj.GetComponent<Image>(), spriteName, true);
        FrameScale();
    }

    /// <summary>
    /// 框变大
    /// </summary>
    void FrameScale()
    {
        frameScaleObj.transform.DOScale(1.6f, 0.35f);
        // frameScaleObj needs both an Image and a CanvasGroup; scaling and fading run in parallel
        // for 0.35 s, and only the fade's completion hides the frame and starts the title loop.
        frameScaleObj.GetComponent<CanvasGroup>().DOFade(0.0f, 0.35f).OnComplete(() =>
        {
            frameScaleObj.SetActive(false);
            StartCoroutine(TitleScale());
        });
    }

    /// <summary>
    /// 标题文字变大循环
    /// </summary>
    IEnumerator TitleScale()
    {
        // The loop has no exit; Unity stops it when this component's GameObject is deactivated or
        // destroyed.
        while (true)
        {
            titleScaleObj.transform.DOScale(1.6f, 0.35f);
            titleScaleObj.GetComponent<CanvasGroup>().DOFade(0.0f, 0.35f);
            yield return new WaitForSeconds(0.7f);
            // Each 0.7 s cycle tweens to scale 1.6 and alpha 0 in 0.35 s, holds that for the
            // remaining 0.35 s, then snaps back to scale 1 and full alpha.
            titleScaleObj.transform.localScale = Vector3.one;
            titleScaleObj.GetComponent<CanvasGroup>().alpha = 1.0f;
        }
    }
}
