/*
 * Waits 0.7 seconds per index, then moves the text up 35 units per second while its alpha falls to
 * zero over two seconds. Start sets the AutoDestroyScript life to delay plus fade, e.g. 3.4
 * seconds for index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAlphaMove : MonoBehaviour {

    private float DelayTime;
    private float m_ExistTime = 0f;
    private float m_DisappearTime = 2f;
    public int index;
    private Text text;

    // Use this for initialization
    void Start () {
        DelayTime = index*0.7f;
        GetComponent<AutoDestroyScript> ().life = DelayTime + m_DisappearTime;
        text = GetComponent<Text> ();
    }

    // Update is called once per frame
    void Update () {
            if (m_ExistTime > DelayTime)
            {
                Color color = text.color;
                    if (color.a > 0)
                    {
                       text.enabled = true;
                       transform.localPosition = transform.localPosition + Vector3.up * 35f * Time.deltaTime ;
                        text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - (Time.deltaTime / m_DisappearTime));
                        return;
				    }
			}
			// The fading branch returns early, so elapsed time only grows before the delay ends or
			// once alpha has reached zero.
			m_ExistTime = m_ExistTime + Time.deltaTime;
	}
}
