/*
 * Exposes escape and two payment-choice buttons as set-only properties; each assignment adds
 * another click listener rather than replacing one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using Libra;

public class UIPayChoiceList : MonoBehaviour
{
    [SerializeField]
    private Button m_BtnEsc;
    [SerializeField]
    private Button m_BtnZFB;
    [SerializeField]
    private Button m_BtnWX;
        
    public UnityAction onTapEsc
    {
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    public UnityAction onTapZFBBtn
    {
        set { m_BtnZFB.onClick.AddListener(value); }
    }

    public UnityAction onTapWXBtn
    {
        set { m_BtnWX.onClick.AddListener(value); }
    }
    

    private void Start ()
    {
        
    }
	
	
	private void Update ()
    {
	
	}
}
