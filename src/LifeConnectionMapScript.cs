/*
 * Stretches a chain of repeated effect segments from this object toward an end point. Show must
 * run first, because it sets the prefab path and segment length and creates the lists that SetEnd
 * and ReCreateLink use. Each call turns the object to face the end point and picks a whole number
 * of segments. It then scales local z so the chain's nominal length matches the distance exactly.
 */
using UnityEngine;
using System.Collections.Generic;

public class LifeConnectionMapScript : MonoBehaviour
{
    private Vector3 mEndPosition ;
    private List<GameObject> mEndObjects ;
    private List<GameObject> mLinkObjects;
    private List<GameObject> mCurrentLinkObjects;
    /// <summary>
    /// Length of one segment along local z. Show replaces it with its objLong argument.
    /// </summary>
    private float mEffectLength = 1.75f; //注意：单个点光效长度，必须能被1整除

    private string path = ConstantData.VfxFolder;

    public void  Show(Vector3 endPosition,string objName,float objLong)
    {
        mEndPosition = endPosition;
        
        //先计算角度，再计算距离，防止发射物被挡住
        transform.LookAt(mEndPosition);
        path += objName;
        mEffectLength = objLong;
        mLinkObjects = new List<GameObject>();
        mCurrentLinkObjects = new List<GameObject>();


        float len = (endPosition - this.transform.position).magnitude;
        ReCreateLink(len);

        // For example, a distance of 8 with segment length 1.75 gives 5 segments, so the z scale
        // is 8 / 8.75, about 0.91.
        transform.localScale = new Vector3( 1, 1, len/ (mCurrentLinkObjects.Count*mEffectLength));
      }
    /// <summary>
    /// Hides the segments but keeps them in the list for reuse.
    /// </summary>
    void OnDisable()
    {
        if (mLinkObjects != null)
        {
            foreach (GameObject item in mLinkObjects)
            {
                item.SetActive(false);
            }
        }
    }

    public void SetEnd(Vector3 endPosition)
    {
        mEndPosition = endPosition;

        transform.LookAt(mEndPosition);
        float distance = (endPosition - this.transform.position).magnitude;
        //计算需要几段特效，防止过大
        int linkCount = Mathf.Max(1, Mathf.RoundToInt(distance / mEffectLength));
        float tran=distance/(linkCount * mEffectLength);
        // The chain is rebuilt only when the rounded segment count changes. Otherwise only the z
        // scale adjusts.
        if(linkCount != mCurrentLinkObjects.Count)
        {
            ReCreateLink(distance);
        }

        transform.localScale = new Vector3(1f, 1f, tran);
    }
    /// <summary>
    /// Deactivates every segment, creates only the shortfall, then activates the first linkCount
    /// segments as children of this object.
    /// </summary>
    void ReCreateLink(float distance)
    {
        foreach (GameObject item in mLinkObjects)
        {
            item.SetActive(false);
        }
        mCurrentLinkObjects.Clear();
        //计算需要几段特效，防止过大
        int linkCount = Mathf.Max(1, Mathf.RoundToInt(distance / mEffectLength));
        //创建Link
        if (linkCount > mLinkObjects.Count)
        {
            for (int i = linkCount - mLinkObjects.Count; i > 0; i--)
            {
                GameObject newLink = Util3D.CreatePrefabGameObject(path, gameObject.transform.position, gameObject.transform.rotation);
                mLinkObjects.Add(newLink);
            }
        }
        //更改光效数目
        for (int i = 0; i < mLinkObjects.Count; i++)
        {
            if (i >= linkCount)
                break;
            GameObject go = mLinkObjects[i];
            go.transform.parent = gameObject.transform;
            // Segment i is centred at (i + 0.5) lengths along local forward, so the segments sit
            // end to end starting at this object's origin.
            go.transform.localPosition = ((float)mLinkObjects.IndexOf(go) * mEffectLength + 0.5f * mEffectLength) * Vector3.forward;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            mCurrentLinkObjects.Add(go);
        }
    }
}
