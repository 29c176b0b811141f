/*
 * Each frame computes the area the panel should cover and, only when it differs from the last one
 * applied, sets the panel's anchors to that area as fractions of the screen size. GetSafeArea
 * returns the whole screen, so the anchors span 0 to 1 and only a resolution change causes another
 * update.
 */
using UnityEngine;

public class SetCanvasBounds : MonoBehaviour
{
    public RectTransform canvas;
    public RectTransform panel;

    /// <summary>
    /// Starts as an empty rectangle, so the first Update always applies the area.
    /// </summary>
    Rect lastSafeArea = new Rect(0, 0, 0, 0);

    private Rect GetSafeArea()
    {
        float _x = 0;
        float _y = 0;
        float width = Screen.width;
        float height = Screen.height;

        return new Rect(_x, _y, width, height);
    }

    // Use this for initialization
    void Start()
    {

    }

    void ApplySafeArea(Rect area)
    {
        var anchorMin = area.position;
        var anchorMax = area.position + area.size;
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;
        panel.anchorMin = anchorMin;
        panel.anchorMax = anchorMax;

        lastSafeArea = area;
    }

    // Update is called once per frame
    void Update()
    {
        var safeArea = GetSafeArea();
        if (safeArea != lastSafeArea)
	        ApplySafeArea (safeArea);
    }
}
