/*
 * Background of the character EDU screen that shows the character either as a 3D model or as a 2D
 * sprite, switched by two buttons. Refresh stores the character, rebuilds the display, greys the
 * voice button when no EDU profile voice row exists, and shows the max glow for rarity 5 and
 * above. SetCharacter2D3D picks the mode from whether the sprite object is active. In 3D mode it
 * destroys the old model before setting a new one, and in both modes it then unloads unused assets
 * and forces a garbage collection.
 */
using UnityEngine;
using UnityEngine.UI;
using legend.battle.logic;
using g.txt;
using Libra.Unity.UI;

public class UICharacterEDUBG : MonoBehaviour {

	[SerializeField]
	ComCharacter3D m_ComCharacter3D;
	[SerializeField]
	GameObject m_2DSprite;
	[SerializeField]
	Button m_Btn2D;
	[SerializeField]
	Button m_Btn3D;
	[SerializeField]
	LegendButton m_BtnVoice;

	/// <summary>
	/// Last character given to Refresh; voice playback and Update3DCharacter both read it.
	/// </summary>
	public CharacterData m_CharData;

	public ComCharacter3D comCharacter3D
	{
		get
		{
			return m_ComCharacter3D;
		}
	}

	Material m_GreyMaterial;
	Material m_OriginalMaterial;

	[SerializeField]
	GameObject m_glow;
	[SerializeField]
	GameObject m_glow_max;
	
	public void Refresh(CharacterData charData)
	{
		m_CharData = charData;
		SetCharacter2D3D();

		TXTFactory.TXTvoice tVoice = SkillVoiceReader.GetInstance().GetTable(m_CharData.characterId, (int)CastManager.BattleCastEvent.EDU_show_profile);
		if (tVoice == null)
		{
			m_BtnVoice.SetGrey();
		}
		else
		{
			m_BtnVoice.SetNormal();
		}

		if(m_CharData.rare >= 5)
		{
			m_glow.SetActive(false);
			m_glow_max.SetActive(true);
		}
		else
		{
			m_glow.SetActive(true);
			m_glow_max.SetActive(false);
		}
	}

	public void Update3DCharacter()
	{
		// Unity's overloaded comparison makes this false once the component is destroyed; the
		// fallback finds a live instance by name and refreshes it with this component's stored
		// data.
		if(this != null)
		{
			Refresh(m_CharData);
		}
		else
		{
			GameObject gb = UIRootScript.SearchUI("UICharacterEDUBG");
			if (gb != null)
			{
				gb.GetComponent<UICharacterEDUBG>().Refresh(m_CharData);
			}
		}
	}

    void SetCharacter2D3D()
    {
        if (m_2DSprite.gameObject.activeSelf)
        {
            m_ComCharacter3D.Set2D(m_CharData, m_2DSprite.transform);
        }
        else
        {
            // The previous model is destroyed before the new one is set, so only one model exists
            // at a time.
            m_ComCharacter3D.Destroy3D();
            m_ComCharacter3D.Set3D(m_CharData, true);
        }

        // Runs on every Refresh and every toggle, so the unload and collection cost is paid each
        // time.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

	public void EnableVoiceAnd2DBtns(bool bYes)
	{
		// LogicCharacterPlusUp calls this with true when it is destroyed.
		m_BtnVoice.gameObject.SetActive(bYes);
	}

    #region LifeCircle
    void Awake () {
		m_Btn2D.onClick.AddListener(delegate ()
		{
			// The pressed button hides itself and shows the other, and the sprite's active state
			// set here makes SetCharacter2D3D take the 2D branch.
			m_Btn3D.gameObject.SetActive(true);
			m_Btn2D.gameObject.SetActive(false);
			m_ComCharacter3D.gameObject.SetActive(false);
			m_2DSprite.gameObject.SetActive(true);

			SetCharacter2D3D();
		});
		m_Btn3D.onClick.AddListener(delegate ()
		{
			m_Btn3D.gameObject.SetActive(false);
			m_Btn2D.gameObject.SetActive(true);
			m_ComCharacter3D.gameObject.SetActive(true);
			m_2DSprite.gameObject.SetActive(false);

            SetCharacter2D3D();
        });

		m_BtnVoice.onClick.AddListener(delegate()
		{
			CastManager.GetInstance().PlayCharacterEDUCast(m_CharData.characterId);
		});
	}
	#endregion
}
