/*
 * Shows one hero's data through Refresh and passes every button tap outward. The fixed buttons
 * forward through setters that add listeners. The skill buttons forward their slot number, 1 to 3,
 * to onTapSkill or onTapSkillLevelUp. Those handlers are fields that start as empty delegates, so
 * a tap with no handler does not throw.
 */
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A hero's page: portrait, level, exp, awakening, stats and skills, with the ways to train it
/// (level-up, awakening, skill level-up), its info pop-ups and arrows to the previous and next hero.
/// </summary>
public class UICharacterEDUBase : BaseUGUI
{
	[SerializeField]
	Button m_BtnEsc;
	[SerializeField]
	Button m_BtnLeft;
	[SerializeField]
	Button m_BtnRight;
	[SerializeField]
	Button m_BtnLevelUp;
	[SerializeField]
	Button m_BtnPlusUp;
	[SerializeField]
	Button m_BtnAwakenInfo;
	[SerializeField]
	Button m_BtnGrade;
	[SerializeField]
	Button m_Btn2D;
	[SerializeField]
	Image m_ImgPortrait;
	[SerializeField]
	ComName m_ComName;
	[SerializeField]
	ComStar m_ComStar;
	[SerializeField]
	Text m_TxtLv;
	[SerializeField]
	Text m_TxtExp;
	[SerializeField]
	Text m_TxtPlus;
	[SerializeField]
	Text m_TxtAbility;
	[SerializeField]
	Button[] m_BtnSkills;
	[SerializeField]
	Button[] m_BtnSkillLvUps;
	[SerializeField]
	ComActiveSkillLevelUp m_ComSkillLevelUp;
	[SerializeField]
	Button m_BtnCloseSkillLevelUp;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public UnityAction onTapLeft
	{
		set { m_BtnLeft.onClick.AddListener(value); }
	}

	public UnityAction onTapRight
	{
		set { m_BtnRight.onClick.AddListener(value); }
	}

	public UnityAction onTapLevelUp
	{
		set { m_BtnLevelUp.onClick.AddListener(value); }
	}

	public UnityAction onTapPlusUp
	{
		set { m_BtnPlusUp.onClick.AddListener(value); }
	}

	public UnityAction onTapAwakenInfo
	{
		set { m_BtnAwakenInfo.onClick.AddListener(value); }
	}

	public UnityAction onTapGrade
	{
		set { m_BtnGrade.onClick.AddListener(value); }
	}

	/// <summary>
	/// The empty delegates let the listeners added in Awake call these at any time, even before a
	/// handler is set.
	/// </summary>
	public UnityAction<GameObject> onTap2D = delegate { };
	public UnityAction<int> onTapSkill = delegate { };
	public UnityAction<int> onTapSkillLevelUp = delegate { };

	public ComActiveSkillLevelUp comSkillLevelUp
	{
		get { return m_ComSkillLevelUp; }
	}

	/// <summary>
	/// The skill buttons are made here when the prefab has none: one a slot, named Skill1..3 and SkillLvUp1..3.
	/// </summary>
	void Awake()
	{
		// Only m_BtnSkills is checked; when the prefab fills it, m_BtnSkillLvUps must be at least
		// as long, because both are indexed by the same i.
		if (m_BtnSkills.Length == 0)
		{
			m_BtnSkills = new Button[] { SkillButton("Skill1"), SkillButton("Skill2"), SkillButton("Skill3") };
			m_BtnSkillLvUps = new Button[] { SkillButton("SkillLvUp1"), SkillButton("SkillLvUp2"), SkillButton("SkillLvUp3") };
		}
		for (int i = 0; i < m_BtnSkills.Length; i++)
		{
			// The copy matters: a lambda that used i would see its value after the loop ends, so
			// every button would report the same slot.
			int slot = i + 1;
			m_BtnSkills[i].onClick.AddListener(() => onTapSkill(slot));
			m_BtnSkillLvUps[i].onClick.AddListener(() => onTapSkillLevelUp(slot));
		}
		// The portrait's object is passed to the handler, not the button.
		m_Btn2D.onClick.AddListener(() => onTap2D(m_ImgPortrait.gameObject));
		m_BtnCloseSkillLevelUp.onClick.AddListener(() => ShowSkillLevelUp(null));
		// The panel starts closed; ShowSkillLevelUp with a skill opens it.
		m_ComSkillLevelUp.gameObject.SetActive(false);
	}

	private Button SkillButton(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(transform, false);
		// Refresh finds this Text with GetComponentInChildren, which also checks the button's own
		// object.
		go.AddComponent<Text>();
		return go.AddComponent<Button>();
	}

	public void Refresh(CharacterData charData)
	{
		PNGs.SetImage(m_ImgPortrait, "Character2D/" + charData.characterId);
		m_ComName.Set(charData);
		m_ComStar.Set(charData.rare);
		// Level is shown against its cap, for example "Lv.12/50".
		m_TxtLv.text = "Lv." + charData.lv + "/" + charData.maxLv;
		m_TxtExp.text = charData.exp + "/" + charData.nextLvExp;
		m_TxtPlus.text = "+" + charData.plus;
		m_TxtAbility.text = "HP " + charData.maxhp + " STR " + charData.str + " DEF " + charData.def + " INT " + charData.inte + " RES " + charData.res;
		for (int i = 0; i < m_BtnSkills.Length; i++)
		{
			// Slots are numbered from 1; a slot with no skill hides both of its buttons. For
			// example, a hero with two skills shows only the first two pairs.
			ActiveSkillData skill = charData.GetActiveSkill(i + 1);
			m_BtnSkills[i].gameObject.SetActive(skill != null);
			m_BtnSkillLvUps[i].gameObject.SetActive(skill != null);
			if (skill != null)
			{
				m_BtnSkills[i].GetComponentInChildren<Text>(true).text = skill.GetSkillName() + " Lv." + skill.lv;
				m_BtnSkillLvUps[i].GetComponentInChildren<Text>(true).text = "+";
			}
		}
	}

	/// <summary>
	/// Opens the skill level-up panel on that skill, or closes it for null.
	/// </summary>
	public void ShowSkillLevelUp(ActiveSkillData skill)
	{
		m_ComSkillLevelUp.gameObject.SetActive(skill != null);
		if (skill != null)
		{
			m_ComSkillLevelUp.SetSkill(skill);
		}
	}

	public void SetLeftBtn(bool show)
	{
		m_BtnLeft.gameObject.SetActive(show);
	}

	public void SetRightBtn(bool show)
	{
		m_BtnRight.gameObject.SetActive(show);
	}
}
