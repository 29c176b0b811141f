/*
 * Shows the skill whose level-up failed and passes escape presses to listeners added through
 * onTapEsc; Start replaces the title image for any language other than "Chinese", and Refresh only
 * sets the skill icon.
 */
using Libra.Unity.UI;
using UnityEngine.UI;

public class UICharacterSkillLevelUpFailure : BaseUGUI
{
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_BtnEsc;

    [UnityEngine.SerializeField]
    private ComSkill m_SkillIcon;

    [UnityEngine.SerializeField]
    private Image titleImg;

	public UnityEngine.Events.UnityAction onTapEsc
    {
        // Each assignment adds a listener rather than replacing the earlier one.
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    private void Start()
    {
        if (titleImg != null)
        {
            var currentLang = LocalizationManager.GetInstance().currentLanguage;
            switch (currentLang)
            {
                case "Chinese":
                    break;
                default:
                    PNGs.SetImage(titleImg, "tnt_failure_jp");
                    titleImg.SetNativeSize();
                    break;
            }
        }
    }

    public void Refresh(ISkillData skillData)
    {
        m_SkillIcon.Set(skillData);
    }
}
