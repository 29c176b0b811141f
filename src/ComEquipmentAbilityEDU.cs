/*
 * Sizes an equipment ability panel to its sub ability count and shows scroll arrows when that list
 * can overflow. SetSubAbilityCount maps the count to a fixed panel height and toggles every sub
 * object. With more than four, each Update compares the content's anchored y and height with the
 * mask height. The up arrow shows while scrolled down, and the down arrow while content remains
 * below the mask. With four or fewer, both arrows stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra;
using Object = UnityEngine.Object;
using static g.txt.TXTFactory;
using legend.battle.logic;
using Libra.Unity.UI;

public class ComEquipmentAbilityEDU : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private RectTransform m_AbilityPanel;
    [SerializeField]
    private GameObject[] m_GoSubs;
    [SerializeField]
    private RectTransform m_Mask;
    [SerializeField]
    private RectTransform m_Content;
    [SerializeField]
    private GameObject m_GoUpArrow;
    [SerializeField]
    private GameObject m_GoDownArrow;

    private int m_Count;
    #endregion
    #region Method
    public void SetSubAbilityCount(int count)
    {
        m_Count = count;

        // Height jumps by 33 from zero to one ability, then grows by 19 per ability up to four.
        // Counts above four and negative counts both use 289 with the sub objects shown.
        switch (m_Count)
        {
            case 0:
                SetView(194, false);
                break;
            case 1:
                SetView(227, true);
                break;
            case 2:
                SetView(246, true);
                break;
            case 3:
                SetView(265, true);
                break;
            case 4:
                SetView(284, true);
                break;
            default:
                SetView(289, true);
                break;
        }
    }
    private void SetView(float height, bool subVisible)
    {
        m_AbilityPanel.sizeDelta = new Vector2(m_AbilityPanel.sizeDelta.x, height);

        foreach (GameObject go in m_GoSubs)
        {
            go.SetActive(subVisible);
        }
    }
    #endregion
    #region Unit_Method
    void Awake()
    {
        m_GoUpArrow.SetActive(false);
        m_GoDownArrow.SetActive(false);
    }
    void Update()
    {
        if (m_Count > 4)
        {
            float contentTop = m_Content.anchoredPosition.y;
            float contentHeight = m_Content.rect.height;
            float maskHeight = m_Mask.rect.height;

            if (contentTop > 0)
            {
                // The activeSelf checks keep SetActive from being called every frame when nothing
                // changes.
                if (!m_GoUpArrow.activeSelf)
                {
                    m_GoUpArrow.SetActive(true);
                }
            }
            else
            {
                if (m_GoUpArrow.activeSelf)
                {
                    m_GoUpArrow.SetActive(false);
                }
            }

            // Example: content 300 high, scrolled 50, mask 200 gives 250 > 200, so the down arrow
            // shows.
            if (contentHeight - contentTop > maskHeight)
            {
                if (!m_GoDownArrow.activeSelf)
                {
                    m_GoDownArrow.SetActive(true);
                }
            }
            else
            {
                if (m_GoDownArrow.activeSelf)
                {
                    m_GoDownArrow.SetActive(false);
                }
            }
        }
        else
        {
            if (m_GoUpArrow.activeSelf)
            {
                m_GoUpArrow.SetActive(false);
            }
            if (m_GoDownArrow.activeSelf)
            {
                m_GoDownArrow.SetActive(false);
            }
        }
    }
    #endregion
}
