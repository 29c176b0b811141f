/*
 * Shows a battle point number in a UI Text and animates changes to it. The first SetBattlePoint
 * call after Awake or Reset writes the value directly. Later calls run a coroutine that shows a
 * colored delta for 0.8 s, sets the zoom-out animator bool, slides the number to its anchor center
 * over 0.2 s, then counts from the old value to the new one over 0.8 s. m_LastBattlePoint is the
 * value the count starts from, and b_AnimationPlaying tells SetBattlePoint that a coroutine is
 * still running.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ComBattlePointLabel : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private Text m_TxtBattlePoint;
    [SerializeField]
    private Text m_TxtBattlePointChange;
    [SerializeField]
    private Animator m_AnimBattlePointChange;
    [SerializeField]
    private string m_StateNameBattlePointZoomOut;
    [SerializeField]
    private string m_StateNameBattlePointReset;
    [SerializeField]
    private HorizontalLayoutGroup m_HorizontalLayoutGroup;

    private bool b_Init = false;
    private int m_LastBattlePoint;
    private bool b_AnimationPlaying = false;
    #endregion
    #region Method
    public void Reset()
    {
        b_Init = false;
        b_AnimationPlaying = false;
        StopAllCoroutines();
    }
    public void SetBattlePoint(int value)
    {
        if (b_Init)
        {
            // A call during a running animation stops it and shows the new value at once. Because
            // m_LastBattlePoint is set to value here, the coroutine started below sees a zero
            // delta and ends without animating.
            if (b_AnimationPlaying)
            {
                m_TxtBattlePoint.text = string.Empty + value;
                m_TxtBattlePointChange.text = string.Empty;
                m_LastBattlePoint = value;
                b_AnimationPlaying = false;
                StopAllCoroutines();
            }
            StartCoroutine(StartBattlePointChange(value));
            
        }
        else
        {
            m_LastBattlePoint = value;
            m_TxtBattlePoint.text = string.Empty + value;
            m_TxtBattlePointChange.text = string.Empty;
            b_Init = true;
        }
    }
	#endregion
    void Awake()
    {
        b_Init = false;
        m_TxtBattlePointChange.text = string.Empty;
    }
    IEnumerator StartBattlePointChange(int value)
    {
        b_AnimationPlaying = true;
        // Fires the reset trigger and clears the zoom-out bool before the delta shows. The bool is
        // set after 0.8 s and cleared again at the end.
        m_AnimBattlePointChange.SetTrigger(m_StateNameBattlePointReset);
        m_AnimBattlePointChange.SetBool(m_StateNameBattlePointZoomOut, false);

        // HorizontalLayoutGroup orders children by sibling index, so this puts the delta text
        // after the number.
        m_TxtBattlePointChange.transform.SetAsLastSibling();

        m_HorizontalLayoutGroup.enabled = true;
        // Example: last 120 and value 95 give delta 25, so the red "-25" branch is taken.
        int delta = Mathf.Abs(value - m_LastBattlePoint);
        string changeStr = string.Empty;
        if (delta == 0)
        {
            b_AnimationPlaying = false;
            yield break;
        }
        else if(value > m_LastBattlePoint)
        {
            changeStr = ConstantData.AddColorToTxt("+" + delta, "ACF68FFF");
        }
        else if(value < m_LastBattlePoint)
        {
            changeStr = ConstantData.AddColorToTxt("-" + delta, "FF3B31FF");
        }
        m_TxtBattlePointChange.text = changeStr;
        yield return new WaitForSeconds(0.8f);

        // The layout group is switched off so it does not override the anchor and position changes
        // below. It is switched back on when the coroutine finishes.
        m_HorizontalLayoutGroup.enabled = false;

        m_TxtBattlePointChange.text = string.Empty;

        m_AnimBattlePointChange.SetBool(m_StateNameBattlePointZoomOut, true);

        // Re-anchoring to the center while keeping the world position makes anchoredPosition.x the
        // offset from the center, which the next loop shrinks toward zero.
        Vector3 orignalPos = m_TxtBattlePoint.rectTransform.position;
        m_TxtBattlePoint.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        m_TxtBattlePoint.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        m_TxtBattlePoint.rectTransform.position = orignalPos;
        yield return 0;

        float startTime = Time.time;
        float timePass = Time.time - startTime;
        float duration = 0.2f;
        float startBattlePointX = m_TxtBattlePoint.rectTransform.anchoredPosition.x;

        while (timePass < duration)
        {
            // Linear slide: at timePass 0.1 of 0.2, x is half of startBattlePointX. The loop can
            // exit before x reaches exactly zero.
            m_TxtBattlePoint.rectTransform.anchoredPosition = new Vector2(startBattlePointX * (duration - timePass) / duration, m_TxtBattlePoint.rectTransform.anchoredPosition.y);
            yield return 0;
            timePass = Time.time - startTime;
        }

        startTime = Time.time;
        timePass = Time.time - startTime;
        duration = 0.8f;
        while (timePass < duration)
        {
            // Example: from 100 to 150, at 0.4 s of 0.8 this shows 125. The int cast truncates,
            // and the exact value is written after the loop.
            m_TxtBattlePoint.text = string.Empty + (int)(m_LastBattlePoint + (value - m_LastBattlePoint) * timePass / duration);
            yield return 0;
            timePass = Time.time - startTime;
        }
        m_TxtBattlePoint.text = string.Empty + value;
        m_TxtBattlePointChange.text = string.Empty;
        m_LastBattlePoint = value;

        m_AnimBattlePointChange.SetBool(m_StateNameBattlePointZoomOut, false);

        m_TxtBattlePointChange.transform.SetAsLastSibling();

        m_HorizontalLayoutGroup.enabled = true;
        b_AnimationPlaying = false;
    }

}
