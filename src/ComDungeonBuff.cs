/*
 * Fills one dungeon buff slot from a server buff record: the value as a percentage, the remaining
 * rounds when there are any, and an icon chosen by buff id and set through PNGs.SetImage.
 */
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 副本Buff
/// </summary>
public class ComDungeonBuff : MonoBehaviour
{
    #region 字段
    [SerializeField]
    private Image buffIcon;

    [SerializeField]
    private Text buffValue;
    
    [SerializeField]
    private Text buffTime;
    #endregion

    #region 生命周期函数
    void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
    #endregion
    
    /// <summary>
    /// 设置副本Buff实体
    /// </summary>
    public void SetDungeonBuff(PDungeonBuf dungeonBuff)
    {
        string tempStr = string.Empty;
        
        // A bufVal of 15 shows as "+15%"; the plus sign is added whatever the value's sign.
        buffValue.text = "+" + dungeonBuff.bufVal + "%";
        // Zero or negative rounds clear the text, so a reused slot does not keep the previous
        // buff's count.
        if (dungeonBuff.bufRound > 0)
        {
            buffTime.text = dungeonBuff.bufRound + string.Empty;
        }
        else
        {
            buffTime.text = string.Empty;
        }
        
        switch (dungeonBuff.bufId)
        {
            case (int) DungeonBuffId.PhysAtk:
                tempStr = "buff_wugong";
                break;
            case (int) DungeonBuffId.PhysDef:
                tempStr = "buff_wufang";
                break;
            case (int) DungeonBuffId.MagicAtk:
                tempStr = "buff_mogong";
                break;
            case (int) DungeonBuffId.MagicDef:
                tempStr = "buff_mofang";
                break;
            case (int) DungeonBuffId.Spd:
                tempStr = "buff_sudu";
                break;
            case (int) DungeonBuffId.Crit:
                tempStr = "buff_baoji";
                break;
            case (int)DungeonBuffId.Dodge:
                tempStr = "buff_shanbi";
                break;
            default:
                // Unknown ids return before the icon is set, after the value and round text have
                // already been written.
                return;
        }
        
        PNGs.SetImage(buffIcon, tempStr, true);
    }
}
