/*
 * Fills the result view shown after a plus-up by comparing a character's previous and next data.
 * Start swaps the title image for any language other than "Chinese" and turns off the left and
 * right buttons on a sibling named UICharacterEDU. Refresh shows the next character's icon, name,
 * stars and plus labels, passes both states to the ability-change component, and looks for a
 * passive skill that was locked before and is unlocked after. Whether such a skill exists,
 * together with the next plus value, decides which localized ability text is shown.
 */
using Libra.Unity.UI;

public class UICharacterPlusUpFinish : BaseUGUI
{
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_BtnEsc;

    [UnityEngine.SerializeField]
    private ComIcon m_IconAvatar;

    [UnityEngine.SerializeField]
    private ComName m_LabelName;

    [UnityEngine.SerializeField]
    private ComLabel m_LabelPlus;

    [UnityEngine.SerializeField]
    private ComLabel m_LabelPrevPlus;

    [UnityEngine.SerializeField]
    private ComStar m_ComStar;

    [UnityEngine.SerializeField]
    private ComCharacterAbilityChange m_ComCharacterAbilityChange;

    [UnityEngine.SerializeField]
    private ComLabel m_ComNewSkill;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text m_TxtSkillDesc;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_GoNoSkill;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_GoNextAbility;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image titleImg;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text m_AbilityUp;

	public UnityEngine.Events.UnityAction onTapEsc
    {
        // Each assignment adds another listener to the escape button instead of replacing one.
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    private void Start()
    {
        if (titleImg != null)
        {
            var currentLang = LocalizationManager.GetInstance().currentLanguage;
            switch (currentLang)
            {
                // For "Chinese" the title image already on the object is kept; every other
                // language loads a replacement and resizes the image to it.
                case "Chinese":
                    break;
                default:
                    PNGs.SetImage(titleImg, "tnt_awakenup_jp");
                    titleImg.SetNativeSize();
                    break;
            }
        }

        // Only direct children of this object's parent are searched, so the sibling must sit under
        // the same parent.
        var UICharacterEDU = this.gameObject.transform.parent.Find("UICharacterEDU");
        if (UICharacterEDU != null)
        {
			UICharacterEDU.gameObject.GetComponent<UICharacterEDUBase>().SetLeftBtn(false);//角色细节  Left button
			UICharacterEDU.gameObject.GetComponent<UICharacterEDUBase>().SetRightBtn(false);//角色细节  Right button
        }
    }

    public void Refresh(CharacterData prev, CharacterData next)
    {
        m_IconAvatar.SetupIcon(LegendCharIcon.Create(next));
        m_LabelName.Set(next);
        // m_LabelPrevPlus, m_GoNextAbility and m_AbilityUp are null-checked, so a prefab may leave
        // them unassigned; the other fields are used unchecked.
        if (m_LabelPrevPlus != null)
        {
            m_LabelPrevPlus.SetLabel("(+" + prev.plus + ")");
        }
        m_LabelPlus.SetLabel("(+" + next.plus + ")");
        m_ComStar.Set(next.rare);
        m_ComCharacterAbilityChange.Set(prev, next);
        PassiveSkillData upPassiveSkill = null;

        if (m_GoNextAbility != null)
        {
            // Shown only when the plus value actually rises, e.g. for 3 to 4 but not for 9 to 9.
            m_GoNextAbility.SetActive(next.plus > prev.plus);
        }
        // The three slots are checked in order and each match overwrites the last, so if several
        // unlock at once the highest slot wins.
        if (prev.passiveSkill1 != null 
            && next.passiveSkill1 != null
            && !prev.passiveSkill1.isUnlock()
            && next.passiveSkill1.isUnlock())
        {
            upPassiveSkill = next.passiveSkill1;
        }
        if (prev.passiveSkill2 != null
            && next.passiveSkill2 != null
            && !prev.passiveSkill2.isUnlock()
            && next.passiveSkill2.isUnlock())
        {
            upPassiveSkill = next.passiveSkill2;
        }
        if (prev.passiveSkill3 != null
            && next.passiveSkill3 != null
            && !prev.passiveSkill3.isUnlock()
            && next.passiveSkill3.isUnlock())
        {
            upPassiveSkill = next.passiveSkill3;
        }

        if (upPassiveSkill == null)
        {
            m_ComNewSkill.gameObject.SetActive(false);
            m_GoNoSkill.SetActive(true);
            if (m_AbilityUp != null)
            {
                // With no new skill, plus 9 puts the UI_CHA_71 text before the common UI_CHA_69
                // text; every other value shows UI_CHA_69 alone.
                if (next.plus != 9)
                    m_AbilityUp.text = LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                else
                    m_AbilityUp.text = "<color=blue>" + LocalizationManager.GetInstance().GetString("${UI_CHA_71}", 25) + "</color>," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
            }
        }
        else
        {
            m_GoNoSkill.SetActive(false);
            m_ComNewSkill.gameObject.SetActive(true);
            m_TxtSkillDesc.text = upPassiveSkill.GetSkillDesc();
            if (m_AbilityUp != null)
            {
                // With a new skill, plus 3 and 6 name the skill through UI_CHA_70 and plus 9 uses
                // UI_CHA_71; values outside 1 to 9 match no case and leave the text unchanged.
                // E.g. going from +2 to +3 while slot 2 unlocks shows that skill's name.
                switch (next.plus)
                {
                    case 1:
                    case 2:
                    case 4:
                    case 5:
                    case 7:
                    case 8:
                        m_AbilityUp.text = LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                        break;
                    case 3:
                    case 6:
                        m_AbilityUp.text = LocalizationManager.GetInstance().GetString("${UI_CHA_70}", "<color=#B367DB>" + upPassiveSkill.GetSkillName() + "</color>") + "," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                        break;
                    case 9:
                        m_AbilityUp.text = "<color=blue>" + LocalizationManager.GetInstance().GetString("${UI_CHA_71}", 25) + "</color>," + LocalizationManager.GetInstance().GetString("${UI_CHA_69}", 2);
                        break;
                }
            }
        }
    }
}
