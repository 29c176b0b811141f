/*
 * Boss challenge prompt whose code only exposes two properties that attach listeners to the escape
 * and battle buttons.
 */
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 挑战最终boss
/// </summary>
public class UIFiendAppear : BaseUGUI
{

    [SerializeField]
    private Image bossImg;
    [SerializeField]
    private Text surplusTimeTxt;
    [SerializeField]
    private Text bossNameTxt;
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Button battleBtn;

    /// <summary>
    /// Assigning adds a listener; earlier ones stay attached.
    /// </summary>
    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onbattleBtn
    {
        set
        {
            battleBtn.onClick.AddListener(value);
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

   
}
