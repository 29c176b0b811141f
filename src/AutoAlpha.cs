/*
 * Fades the Image on this object to `alpha` over `Duration` seconds and back again, looping
 * forever from Start.
 */
using UnityEngine;
using DG.Tweening;

public class AutoAlpha : MonoBehaviour
{
    public float Duration = 1.2f;
    public float alpha = 0.2f;
    public bool isRandomDelay = false;
    public float ramdomMin;
    public float randomMax = 1f;
	// Use this for initialization
	void Start () {

        if (!isRandomDelay)
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(alpha, Duration).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            // The random delay between ramdomMin and randomMax staggers when each image starts
            // pulsing.
            gameObject.GetComponent<UnityEngine.UI.Image>().DOFade(alpha, Duration).SetDelay(Random.Range(ramdomMin, randomMax)).SetLoops(-1, LoopType.Yoyo);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
}
