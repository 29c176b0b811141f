/*
 * Lists character grade entries cloned from a template under a container, and closes when the mask
 * is tapped. Update copies the container's size onto its parent whenever they differ, so the
 * parent follows the list as entries are added. AddComCharacterGrade clones tempItem, activates
 * it, fills it and places it under gradeItemParent.
 */
using UnityEngine;
using Libra.Unity;
using Libra.Unity.UI;

public class UIUpdateGradePanel : BaseUGUI
{
    public delegate void NoParamFunc();
    public NoParamFunc escFunc;
    public GameObject maskObj;
    public GameObject tempItem;
    public Transform gradeItemParent;

    void Start()
    {
        AddBtnDelegateEvent(maskObj, OnMaskObjEvent);
    }

    void Update()
    {
        // Compared every frame, but assigned only when the sizes differ.
        if (gradeItemParent.parent.GetComponent<RectTransform>().sizeDelta != gradeItemParent.GetComponent<RectTransform>().sizeDelta)
        {
            gradeItemParent.parent.GetComponent<RectTransform>().sizeDelta = gradeItemParent.GetComponent<RectTransform>().sizeDelta;
        }
    }

    public void AddComCharacterGrade(CharacterData cData, int characterID)
    {
        GameObject obj = Instantiate(tempItem);
        obj.SetActive(true);
        obj.GetComponent<ComCharacterGrade>().SetData(cData, characterID);
        // Setting transform.parent keeps the world scale, so the local scale is reset to one
        // afterwards.
        obj.transform.parent = gradeItemParent;
        obj.transform.localScale = Vector3.one;
    }

    void OnMaskObjEvent(GameObject obj)
    {
        // Nothing happens on a mask tap unless escFunc has been assigned.
        if (escFunc != null)
            escFunc();
    }
}
