/*
 * Shows a fixed reward preview: on Start it wraps five item templates, each with count 1, into
 * icons and builds the layout with them.
 */
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// rb奖励显示
/// </summary>
public class UIFiendRewardInfo : BaseUGUI
{
    [SerializeField]
    private ComIconLayoutGroup m_Layout;
    [SerializeField]
    private Button escBtn;

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    void Start()
    {

        List<IconView> dicItem = new List<IconView>();

        // The item template ids are fixed here, so changing the preview means editing this list.
        BaseTxtItemData[] itemLines =
            {
                BaseTxtItemData.Create(3951,1),
                BaseTxtItemData.Create(3952,1),
                BaseTxtItemData.Create(3953,1),
                BaseTxtItemData.Create(3954,1),
                BaseTxtItemData.Create(23001,1),
            };
        for (int i = 0; i < itemLines.Length; i++)
        {
            dicItem.Add(LegendItemIcon.Create(itemLines[i], false));
        }
        m_Layout.SetIconData(dicItem);
        m_Layout.Build(true, false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
