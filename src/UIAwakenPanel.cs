/*
 * Awakening panel that instantiates one item from a template for each awaken table entry, with
 * indices from 1 to the table's count, under a parent transform. Every frame it copies that
 * parent's size onto its own parent's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;


public class UIAwakenPanel : BaseUGUI
{
    public GameObject maskObj;
    public GameObject tempItem;
    public Transform awakenItemParent;

    public UIAwakenPanel()
    {
    }

 void Start () {
	
	}
	
    /// <summary>
    /// Each assignment adds another listener; earlier ones are kept.
    /// </summary>
    public UnityEngine.Events.UnityAction onMaskObj
    {
        set
        {
            maskObj.GetComponent<Button>().onClick.AddListener(value);
        }
    }

 void Update () {
        // The outer RectTransform follows the item parent's size, and is written only when the two
        // differ.
        if (awakenItemParent.parent.GetComponent<RectTransform>().sizeDelta != awakenItemParent.GetComponent<RectTransform>().sizeDelta)
        {
            awakenItemParent.parent.GetComponent<RectTransform>().sizeDelta = awakenItemParent.GetComponent<RectTransform>().sizeDelta;
        }
	}

    public void SetData(CharacterData cData)
    {
        Debug.LogError(CharacterAwakenReader.GetInstance().TableDic.Count);
        // The loop uses 1 up to the table's entry count as the index passed to each item.
        for (int i = 1; i <= CharacterAwakenReader.GetInstance().TableDic.Count; i++)
        {
            GameObject go = GameObject.Instantiate(tempItem);
            go.GetComponent<ComAwakenItem>().SetData(i, cData);
            go.transform.parent = awakenItemParent;
            go.transform.localScale = Vector3.one;
        }
    }
}
