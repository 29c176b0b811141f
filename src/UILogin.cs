/*
 * Shows login plugin loading status in one text label; each Notify method overwrites the text for
 * its stage, and progress is a fraction scaled by 100, so 0.5 shows 50%.
 */
using Coerce;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

public class UILogin : BaseUGUI
{
    [SerializeField]
    private Text txtLabel;

    protected void Start()
    {
        //当前状态可显示目标状态为初始化三个及以上通知状态
        txtLabel.text = "载入登录插件...";
    }
    public void NotifyToInitFinish()
    {
        //当前状态可显示目标状态为下载资源通知状态
        txtLabel.text = string.Empty;
    }

    public void NotifyToReadyToDownloadResource()
    {
        //当前状态可显示目标状态为下载通知状态
        txtLabel.text = "准备更新登录插件...";
    }

    public void NotifyToUpdateDownProgress(float progress)
    {
        //当前状态可显示目标状态为资源解压通知状态
        txtLabel.text = "下载登录插件中 " + progress * 100 + "%";
    }

    public void NotifyToDownloadResourceFinish()
    {
        txtLabel.text = "登录插件解压完毕，正在载入插件";
    }
}
