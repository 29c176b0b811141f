/*
 * View that copies an Image's sprite and position and enlarges it by 1.45 times.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity;
using Libra.Unity.UI;

public class UICharacter2D : BaseUGUI
{
    [SerializeField]
    Image m_Img2D;
    [SerializeField]
    Button m_BtnEsc;

    public UnityEngine.Events.UnityAction onTapReturn
    {
        set
        {
            // Each assignment adds a listener; earlier ones remain.
            m_BtnEsc.onClick.AddListener(value);
        }
    }

    void Awake()
    {

    }

    public void Refresh(Image img)
    {
        m_Img2D.sprite = img.sprite;
        // Example: a source scale of 1 becomes 1.45 here.
        m_Img2D.transform.localScale = img.transform.localScale * 1.45f;   //根据需求 调整
        m_Img2D.transform.localPosition = img.transform.localPosition;
    }
}
