/*
 * Shows a skill level-up result. Refresh sets the skill icon and writes the previous and next
 * levels as plain numbers, while Start replaces the title image for any language other than
 * "Chinese" and keeps the existing image for Chinese.
 */
using Libra.Unity.UI;
using UnityEngine.UI;

public class UICharacterSkillLevelUpFinish : BaseUGUI
{
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button m_BtnEsc;

    [UnityEngine.SerializeField]
    private ComSkill m_SkillIcon;

    [UnityEngine.SerializeField]
    private Text m_TxtPrevLv;

    [UnityEngine.SerializeField]
    private Text m_TxtNextLv;

    [UnityEngine.SerializeField]
    private Image titleImg;

	public UnityEngine.Events.UnityAction onTapEsc
    {
        // Each assignment adds a listener to the escape button rather than replacing one.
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
                    PNGs.SetImage(titleImg, "tnt_chenggong_jp");
                    titleImg.SetNativeSize();
                    break;
            }
        }
    }

    public void Refresh(ISkillData skillData, int prevLv, int nextLv)
    {
        m_SkillIcon.Set(skillData);
        // Concatenating with string.Empty turns the int into its decimal text, e.g. 4 becomes "4".
        m_TxtPrevLv.text = string.Empty + prevLv;
        m_TxtNextLv.text = string.Empty + nextLv;
    }
}
