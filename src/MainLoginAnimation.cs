/*
 * Plays the title-screen intro as one coroutine. It scales and rotates the background in, slides
 * four images and the logo to fixed anchors in sequence, spawns a logo prefab and brings in two
 * tip images, then pulses the touch button's alpha forever. Other code reaches it by finding
 * UITips: EnableTouchBtn shows or hides the button, and SetDownloadComplete sets a flag that
 * Update only checks. The skip button forwards to LegendRoot to end the bundle update early.
 */
using Coerce;
using DG.Tweening;
using Libra.Unity;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleFramework;
using FrLibs;

public class MainLoginAnimation : MonoBehaviour
{
    public Image bg;
    public Image c1;
    public Image c2;
    public Image c3;
    public Image c4;
    public Image logo;
    public Image touchBtn;
    public Button skipBtn;
    public Image tipsImg1;
    public Image tipsImg2;

    protected bool downloadComplete;
    // Use this for initialization  
    IEnumerator Start()
    {
        skipBtn.onClick.AddListener(() =>
        {
            LegendRoot.GetInstance().SkipDownLoadRes();
        });

        AudioManager.GetInstance().PlayMusicFromResourcesLoad("BeforeRes/M3");

        // Waits add up to 0.2, 0.4, 0.7, 1.2 and 1.5 s for the background and the four images. The
        // logo and tips start at about 1.8 s, and the pulse loop at 2.1 s.
        float duration = 0.3f;
        yield return new WaitForSeconds(0.2f);
        bg.gameObject.SetActive(true);
        bg.rectTransform.DOScale(1, 0.5f);
        bg.rectTransform.DORotate(Vector3.zero, 0.5f);

        yield return new WaitForSeconds(0.2f);
        c1.rectTransform.DOAnchorPos(new Vector2(324, -26), duration);

        yield return new WaitForSeconds(duration);
        c2.rectTransform.DOAnchorPos(new Vector2(-301, 39), duration);

        yield return new WaitForSeconds(duration + 0.2f);
        c3.rectTransform.DOAnchorPos(new Vector2(272, -156), duration);

        yield return new WaitForSeconds(duration);
        c4.rectTransform.DOAnchorPos(new Vector2(-201, -72), duration);

        yield return new WaitForSeconds(duration);
        AudioManager.GetInstance().PlaySoundFromResourcesLoad("BeforeRes/E20-2");
        //logo fly_in
        logo.rectTransform.DOAnchorPos(new Vector2(-7, 58), duration);
        GameObject tipPrefab = Resources.Load("BeforeRes/ui_logo") as GameObject;
        GameObject go = GameObject.Instantiate(tipPrefab);

        tipsImg1.gameObject.SetActive(true);
        tipsImg2.gameObject.SetActive(true);
        tipsImg1.rectTransform.DOAnchorPos(new Vector2(0, -20), duration).SetEase(Ease.OutCirc);
        tipsImg2.rectTransform.DOAnchorPos(new Vector2(0, -182), duration).SetEase(Ease.OutCirc);
        yield return new WaitForSeconds(duration);

        // Runs while the object lives; each cycle fades to opaque over 1 s, then to transparent
        // over 1 s, and the waits match the tween lengths, so the tweens don't overlap.
        while (true)
        {
            touchBtn.DOColor(new Color(1, 1, 1, 1), 1f);
            yield return new WaitForSeconds(1f);
            touchBtn.DOColor(new Color(1, 1, 1, 0), 1f);
            yield return new WaitForSeconds(1f);
        }
    }
    public void SetDownloadComplete()
    {
        downloadComplete = true;
    }

    /// <summary>
    /// Only toggles the button's GameObject; the pulse loop keeps running as long as this
    /// component's own object stays active.
    /// </summary>
    public void EnableTouchBtn(bool bYes)
    {
        touchBtn.gameObject.SetActive(bYes);
    }

    // Update is called once per frame  
    void Update()
    {
        if (!downloadComplete)
        {
            return;
        }
    }
}
