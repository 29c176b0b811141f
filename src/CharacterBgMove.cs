/*
 * Scrolls two UI backgrounds left at 25 units per second, keeping the second 1654 units right of
 * the first, and swaps their roles once the leading one passes x -1460, so the pair loops.
 */
using UnityEngine;

/// <summary>
/// 背景连续移动并循环
/// </summary>
public class CharacterBgMove : MonoBehaviour
{
    public GameObject bg1;
    public GameObject bg2;

    protected GameObject headBg;
    protected GameObject tailBg;

    void Start()
    {
        headBg = bg1;
        tailBg = bg2;
    }

    DG.Tweening.Tweener t;
    int state;
    float startTime;
    void Update()
    {
        float x = headBg.GetComponent<RectTransform>().anchoredPosition.x;
        x -= 25f * Time.deltaTime;
        // Only x carries over between frames; y is reset to 0 every frame.
        headBg.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        tailBg.GetComponent<RectTransform>().anchoredPosition = headBg.GetComponent<RectTransform>().anchoredPosition + new Vector2(1654f, 0);
        if (x < -1460f)
        {
            GameObject temp = headBg;
            headBg = tailBg;
            tailBg = temp;
        }
    }
}
