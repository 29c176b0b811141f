/*
 * Moves this RectTransform down once when it is taller than the scroll area, keeping it centred on
 * the overflow below m_DefaultY. The flag resets in OnEnable, so each enable can adjust again.
 */
using UnityEngine;
using UnityEngine.UI;
using legend.battle.logic;
using Libra.Unity;

public class PassiveSkillTextHeightAdjust : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_ScrollRectRT;
    [SerializeField]
    private float m_DefaultY = -30;

    private bool m_Adjust = false;

    private void OnEnable()
    {
        m_Adjust = false;
    }

    private void Update()
    {
        if (!m_Adjust)
        {
            RectTransform thisRectTransform = (RectTransform)transform;

            if (m_ScrollRectRT.sizeDelta.y < thisRectTransform.sizeDelta.y)
            {
                // Example: default -30, scroll height 100, text height 160 gives y = -30 - 60/2 =
                // -60.
                var y = m_DefaultY - (thisRectTransform.sizeDelta.y - m_ScrollRectRT.sizeDelta.y) / 2;
                thisRectTransform.anchoredPosition = new Vector2(thisRectTransform.anchoredPosition.x, y);
                m_Adjust = true;
            }
        }
    }
}
