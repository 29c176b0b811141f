/*
 * Each frame places this object over the screen position of targetObj: the target's world point
 * goes through the main camera to screen space, then back into world space through the parent
 * canvas's camera, keeping this object's own z.
 */
using UnityEngine;

public class UIPositionBindingObject : MonoBehaviour {

    public GameObject targetObj;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // With no main camera the frame is skipped and the last position stays.
        if (Camera.main == null)
        {
            return;
        }


        Vector3 worldPosition = targetObj.transform.position;
        transform.position = GetScreenPos(worldPosition);
        transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
    }

    public Vector3 GetScreenPos(Vector3 wPos)
    {
        Vector3 desPos = Camera.main.WorldToScreenPoint(wPos);
        desPos = transform.parent.GetComponent<Canvas>().worldCamera.ScreenToWorldPoint(desPos);
        return new Vector3(desPos.x, desPos.y, 0) + new Vector3(0, 0, transform.position.z);
    }
}
