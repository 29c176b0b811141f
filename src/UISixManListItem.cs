/*
 * Provides the grid pieces for the six-man list. LegendSixmanIcon wraps each PCharacter as an icon
 * view that shows it through a ComSixMan child component. ComSelectSixman turns a tap on an icon
 * back into its PCharacter and passes it to onSelectSixMan.
 */
using UnityEngine;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using System.Collections.Generic;
/// <summary>
/// 选人超链接
/// </summary>
public class ComSelectSixman : ComSelect
{
    public delegate void MailAction(PCharacter pCharacter);

    /// <summary>
    /// Starts as an empty lambda, so a tap works before a handler is assigned.
    /// </summary>
    public MailAction onSelectSixMan = (pCharacter) => { };

    protected override void OnInit()
    {
        
    }

    protected override void OnIconRefresh(Dictionary<Libra.Unity.UI.IconView, Libra.Unity.UI.ComIcon> dic)
    {
        // Only casts each pair to the expected types; nothing is changed on refresh.
        foreach (var pair in dic)
        {
            PCharacter character = (PCharacter)pair.Key.obj;
            ComSixMan cs = (ComSixMan)pair.Value;
        }
    }

    protected override void OnTapIcon(Libra.Unity.UI.IconView iconView)
    {
        // The cast works because Create stores the PCharacter in obj.
        onSelectSixMan((PCharacter)iconView.obj);
    }
}

public class LegendSixmanIcon : IconView
{
    private LegendSixmanIcon(PCharacter character)
    {
        pCharacter = character;
    }
    private ComSixMan m_ComSixMan;
    
    private PCharacter pCharacter;

    public override void OnView()
    {
        
        // Looks up the ComSixMan component under the icon's object each time the view is shown.
        m_ComSixMan = comIcon.GetComponentInChildren<ComSixMan>();
        m_ComSixMan.Show(pCharacter);
    }

    /// <summary>
    /// One view per character in list order; obj holds the same character so the selector can cast
    /// it back.
    /// </summary>
    public static List<IconView> Create(List<PCharacter> charalist)
    {
        var list = new List<IconView>();
        foreach (PCharacter pcharacter in charalist)
        {
            IconView iconView = new LegendSixmanIcon(pcharacter);
            iconView.obj = pcharacter;
            list.Add(iconView);
        }
        return list;
    }
    
}
