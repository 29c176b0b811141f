using UnityEngine;
using DG.Tweening;

/// <summary>
/// 自动放大缩小与渐变
/// </summary>
public class AutoScaleAndAlpha : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		transform.DOScale (0.25f, 2).SetLoops (-1);
        // Scale and tint fade both loop with Restart every 2 seconds, so they stay in step.
        GetComponent<Renderer>().materials[0].DOFade(0, "_TintColor", 2f).SetLoops(-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
