/*
 * Base UI object that opens a shared character background UI holding a 3D model, and replaces the
 * scene fog while that background is open. OnCreate calls Create, which opens the background only
 * when UIRootScript finds none. Create then saves the current RenderSettings fog into the private
 * fields and applies a linear fog. OnDestroy closes the background and writes the saved fog back,
 * and ShowBG and HideBG resume or hide it. If a background already existed, m_UICharacterEDUBG
 * stays null, so this instance leaves both that background and the fog alone.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity.UI;

public class ComCharacterEDU<T> : LIBUnityUIObj<T> where T: MonoBehaviour
{
    public CharacterData characterData;
    public ComCharacterEDU(CharacterData chardata)
    {
        characterData = chardata;
    }

    protected UICharacterEDUBG m_UICharacterEDUBG;
    public void Create()
    {
        if (UIRootScript.SearchUI("UICharacterEDUBG") == null)
        {
            GameObject _obj = UIRootPlayerScript.PlayOpenUI("UI/Character/UICharacterEDUBG");
            m_UICharacterEDUBG = _obj.GetComponent<UICharacterEDUBG>();
            m_UICharacterEDUBG.m_CharData = characterData;
            m_UICharacterEDUBG.Update3DCharacter();

            fog = RenderSettings.fog;
            fogColor = RenderSettings.fogColor;
            fogDensity = RenderSettings.fogDensity;
            fogStartDistance = RenderSettings.fogStartDistance;
            fogEndDistance = RenderSettings.fogEndDistance;
            fogMode = RenderSettings.fogMode;
            // fogPix scales both distances. At 1.0 the linear fog runs from 70 to 110 units, and
            // the density is reapplied unchanged.
            float fogPix = 1.0f;
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color(122f / 255f, 146f / 255f, 156f / 255f);
            RenderSettings.fogDensity = fogDensity;
            RenderSettings.fogStartDistance = 70 * fogPix;
            RenderSettings.fogEndDistance = 110 * fogPix;
            RenderSettings.fogMode = FogMode.Linear;
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Fog is restored only when this instance opened the background, which is the only case in
        // which Create saved the fog.
        if (m_UICharacterEDUBG != null)
        {
            UIRootPlayerScript.PlayCloseUI(m_UICharacterEDUBG.gameObject);
            RenderSettings.fog = fog;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = fogDensity;
            RenderSettings.fogStartDistance = fogStartDistance;
            RenderSettings.fogEndDistance = fogEndDistance;
            RenderSettings.fogMode = fogMode;
        }
    }
    private bool fog;
    private Color fogColor;
    private float fogDensity;
    private float fogStartDistance;
    private float fogEndDistance;
    private FogMode fogMode;

    protected override void OnCreate()
    {
        base.OnCreate();
        Create();
    }

    protected void ShowBG()
    {
        if (m_UICharacterEDUBG != null)
        {
            UIRootPlayerScript.PlayResumeUIFromHide(m_UICharacterEDUBG.gameObject);
        }
    }
    protected void HideBG()
    {
        if (m_UICharacterEDUBG != null)
        {
            UIRootPlayerScript.PlayHideUI(m_UICharacterEDUBG.gameObject);
        }
    }
}
