/*
 * Material picker: Refresh lists the player's items that share srcData's template id and records
 * the single item tapped; the confirm button, wired once in Awake, passes that item to
 * onSelectMaterial only when one has been chosen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using Libra;

public class UISmithySelectMaterial : MonoBehaviour
{
    #region Subscription
    public delegate void SelectMaterial(EquipmentData data);
    public SelectMaterial onSelectMaterial = (a) => { };
    #endregion

    #region Inspector
    [SerializeField]
    private ComIconLayoutGroup m_LayoutGroup;
    [SerializeField]
    private Button m_BtnConfirm;
    [SerializeField]
    private Button m_BtnEsc;
    #endregion

    #region Misc.
    /// <summary>
    /// Null until an item is tapped; confirm does nothing while it is null.
    /// </summary>
    private EquipmentData m_SelectedEquipment;
    #endregion

    #region Public
    /// <summary>
    /// Each assignment adds another Esc listener rather than replacing the earlier one.
    /// </summary>
    public UnityAction onTapEsc
    {
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    public void Refresh(EquipmentData srcData)
    {
        // Cleared first so a pick from an earlier Refresh can't be confirmed.
        m_SelectedEquipment = null;
        m_LayoutGroup.SetIconData(LegendItemIcon.Create(GameData.GetInstance().GetItemDataByTemplateId(srcData.itemid), false));
        ComSingleSelect select = ComSelect.Build<ComSingleSelect>(gameObject, true);
        select.onSelect = (iconView) =>
        {
            m_SelectedEquipment = (EquipmentData)iconView.obj;
            return true;
        };
        m_LayoutGroup.SetSelectHandler(select);
        m_LayoutGroup.Build(true);
    }
    #endregion

    #region MonoBehaviour

    void Awake()
    {
        m_BtnConfirm.onClick.AddListener(() =>
        {
            if (m_SelectedEquipment != null)
            {
                onSelectMaterial(m_SelectedEquipment);
            }
        });
    }
    #endregion
}
