/*
 * Lays out UI objects along a horizontal carousel that the mouse drags. Each object has a
 * normalized offset in nums; postionCurve maps it to a fraction of maxWidth for x, scaleCurve maps
 * that x fraction to a uniform scale, and ObjDepther reorders siblings so objects nearer x = 0
 * draw on top. Dragging and SetTop work on the arrays that SetData and Init prepare.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TestDragger : MonoBehaviour {

    private Vector3 lastPos;
    private Vector3 currentPos;
    public List<GameObject> objList;
    public GameObject[] objs;
    public float[] nums;
    public AnimationCurve postionCurve;
    public AnimationCurve scaleCurve;
    public bool isFirst;
    public bool couldClicked = true;

    public float maxWidth = 300;
    public int ShowItem = 3;

    // Use this for initialization
    void Start () {
        isFirst = true;
    }

    public void SetData(GameObject[] obj)
    {
        objs = obj;
        // Re-lays out evenly on first use or when the object count changes; otherwise the current
        // offsets are kept and only scale and draw order refresh.
        if(isFirst || nums == null || nums.Length != objs.Length)
        {
            Init();
        }else
        {
            ObjScaler();
            ObjDepther();
        }
    }

    void Init()
    {
        isFirst = false;
        nums = new float[objs.Length];
        // Offsets are spaced evenly from 0: with 4 objects they are 0, 0.25, 0.5 and 0.75, each
        // passed through postionCurve and multiplied by maxWidth.
        float unitOffset = (1f / objs.Length);
        for (int i = 0; i < objs.Length; i++)
        {
            Debug.Log("transform.root:"+ transform.root+" "+ transform.root.localScale);
            (objs[i].transform as RectTransform).anchoredPosition
                = new Vector2(postionCurve.Evaluate(unitOffset * i)*maxWidth, (objs[i].transform as RectTransform).anchoredPosition.y);
            Debug.Log("i:" + i + "obj vec2:" +(objs[i].transform as RectTransform).anchoredPosition);
            nums[i] = unitOffset * i;
        }
        ObjScaler();
        ObjDepther();
    }


    // Update is called once per frame
    void Update () {
		if(couldClicked == false)
        {
            return;
        }
        // On the press frame both positions become the press point, so the delta computed below is
        // 0 for that frame.
        if (Input.GetMouseButtonDown(0))
        {
            //先记录开始拖拽的位置  
            lastPos = Input.mousePosition;
            currentPos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            //不断获取当前图片的位置  
            lastPos = currentPos;
            currentPos = Input.mousePosition;
            // Pixel movement is divided by maxWidth to match the offset units: dragging 30 pixels
            // with maxWidth 300 shifts every offset by 0.1.
            float delta = currentPos.x - lastPos.x;
            ObjMover(delta / maxWidth);
            ObjScaler();
            ObjDepther();
        }
    }

    void ObjMover(float delta)
    {
        int i = 0;
        foreach (GameObject obj in objs)
        {
            Vector2 objAnchoredPosition = (obj.transform as RectTransform).anchoredPosition;
            // Offsets are neither clamped nor wrapped here; values beyond the curve's keys follow
            // the curve's own wrap settings.
            nums[i] += delta;
            float index = postionCurve.Evaluate(nums[i]);
            float pos = index * maxWidth;
            (obj.transform as RectTransform).anchoredPosition = new Vector2(pos, (objs[i].transform as RectTransform).anchoredPosition.y);
            i++;
        }
    }

    void ObjScaler()
    {
        foreach (GameObject obj in objs)
        {
            Vector2 objAnchoredPosition = (obj.transform as RectTransform).anchoredPosition;
            // Scale follows the x the position curve produced, so both curves must agree on the 0
            // to 1 range of x over maxWidth.
            float localScale = scaleCurve.Evaluate((float)(objAnchoredPosition.x / maxWidth));
            obj.transform.localScale =  new Vector2(localScale, localScale);
        }
    }

    void ObjDepther()
    {
        // Insertion sort by distance from x = 0: each object goes before the first listed object
        // at least as far away, so the list runs nearest first.
        objList = new List<GameObject>();
        for(int i=0; i<objs.Length; i++)
        {
            int index = 0;
            for(int j=0; j<objList.Count+1; j++)
            {
                index = j;
                if (index == objList.Count)
                {
                    break;
                }
                if (DepthCompare(objs[i],objList[j]))
                {
                    break;
                }
            }
            objList.Insert(index, objs[i]);
        }

        for(int i = objList.Count - 1; i>=0; i--)
        {
            // The nearest object gets the highest sibling index and renders above the rest; with
            // three objects, sorted positions 0, 1, 2 get sibling indices 2, 1, 0.
            objList[i].transform.SetSiblingIndex(objList.Count-1 - i);
        }
    }

    bool DepthCompare(GameObject a, GameObject b)
    {
        float x1, x2;
        x1 = Mathf.Abs((a.transform as RectTransform).anchoredPosition.x);
        x2 = Mathf.Abs((b.transform as RectTransform).anchoredPosition.x);
        return x1 <= x2;
    }
    public void SetTop(int index)
    {
        // Puts the chosen index at offset 0.5 with neighbours unitOffset apart: with 4 objects and
        // index 2, object 0 gets 0 and object 3 gets 0.75. The loop runs to objList.Count, which
        // ObjDepther fills, so SetData must run first.
        float unitOffset = (1f / objs.Length);
        for (int i = 0; i < objList.Count; i++)
        {
            (objs[i].transform as RectTransform).anchoredPosition
                = new Vector2(postionCurve.Evaluate(0.5f - unitOffset * (index - i)) * maxWidth, (objs[i].transform as RectTransform).anchoredPosition.y);
            nums[i] = 0.5f - unitOffset * (index - i);
        }
        ObjScaler();
        ObjDepther();
    }
}
