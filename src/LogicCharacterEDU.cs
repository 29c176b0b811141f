/*
 * Shows one hero at a time from a list and wires the training page's buttons to the screens and
 * requests for that hero. Show(index) is the only place that sets m_Index and characterData,
 * redraws the page and arrows and updates the 3D backdrop. The arrows, the closing of training
 * screens and the skill reply all redraw through it. A skill level-up keeps the slot when its
 * panel opens and the old level when the request goes out, so the reply under 1028 can show both
 * levels. That receiver is registered in OnCreate and cancelled in OnDestroy.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using legend.net.protocol.logic.request;

/// <summary>
/// A hero's page over the training backdrop: opens the level-up and awakening screens, the info
/// pop-ups and the skill tips, levels skills up (1028) and steps through the heroes of the list it
/// came from.
/// </summary>
public class LogicCharacterEDU : ComCharacterEDU<UICharacterEDUBase>
{
	private List<CharacterData> m_List;
	private int m_Index;
	private int m_SkillSlot;
	private int m_PrevSkillLv;

	/// <summary>
	/// index must lie inside list, since list[index] is read before the body runs.
	/// </summary>
	public LogicCharacterEDU(List<CharacterData> list, int index) : base(list[index])
	{
		m_List = list;
		m_Index = index;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Character/UICharacterEDU", string.Empty);
		UIScript.onTapEsc = Finish;
		// The neighbour index is passed unchecked; Show turns an arrow on only where a neighbour
		// exists, for example with three heroes at index 2 only the left arrow is on.
		UIScript.onTapLeft = () => Show(m_Index - 1);
		UIScript.onTapRight = () => Show(m_Index + 1);
		UIScript.onTapLevelUp = () => Open(new LogicCharacterLevelUp(characterData));
		UIScript.onTapPlusUp = () => Open(new LogicCharacterPlusUp(characterData));
		UIScript.onTapAwakenInfo = () => LegendRoot.GetInstance().ActiveObj(new LogicAwakenPanel(characterData));
		UIScript.onTapGrade = () => LegendRoot.GetInstance().ActiveObj(new LogicUpdateGradePanel(characterData));
		UIScript.onTap2D = img => LegendRoot.GetInstance().ActiveObj(new LogicCharacter2D(img));
		UIScript.onTapSkill = slot => LegendRoot.GetInstance().ActiveObj(new LogicTipsActiveSkill(characterData.GetActiveSkill(slot)));
		UIScript.onTapSkillLevelUp = slot =>
		{
			// Kept for the request and for OnMsg_SkillLevelUp, which reads the skill of this slot
			// again.
			m_SkillSlot = slot;
			UIScript.ShowSkillLevelUp(characterData.GetActiveSkill(slot));
		};
		UIScript.comSkillLevelUp.onLevelUpSkill = (skill, items) =>
		{
			// Read before sending, so the finish screen can show the level before and after.
			m_PrevSkillLv = skill.lv;
			NetworkManager.GetHandler().SendRequest(new CharacterSkillLvUpRequest(characterData, m_SkillSlot, items));
		};
		NetworkManager.GetHandler().RegisterResponseReceiver(1028, OnMsg_SkillLevelUp);
		Show(m_Index);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(1028, OnMsg_SkillLevelUp);
	}

	/// <summary>
	/// The training screens redraw this page when they close, as they change the hero.
	/// </summary>
	private void Open(LIBObj logic)
	{
		// Closing any of these screens redraws the current hero with its changed data.
		logic.onObjDestroy = () => Show(m_Index);
		LegendRoot.GetInstance().ActiveObj(logic);
	}

	private void Show(int index)
	{
		m_Index = index;
		characterData = m_List[index];
		characterData.UpdateAtrribute(0);
		UIScript.Refresh(characterData);
		UIScript.SetLeftBtn(index > 0);
		UIScript.SetRightBtn(index < m_List.Count - 1);
		// The backdrop is optional; without it only the page is refreshed.
		if (m_UICharacterEDUBG != null)
		{
			m_UICharacterEDUBG.m_CharData = characterData;
			m_UICharacterEDUBG.Update3DCharacter();
		}
	}

	private void OnMsg_SkillLevelUp(LResponse response)
	{
		CharacterUpdateResponse res = (CharacterUpdateResponse)response;
		// Redraw first so characterData holds the current list entry before its skill is read
		// again.
		Show(m_Index);
		ActiveSkillData skill = characterData.GetActiveSkill(m_SkillSlot);
		UIScript.ShowSkillLevelUp(skill);
		if (res.isSuccess)
		{
			LegendRoot.GetInstance().ActiveObj(new LogicCharacterSkillLevelUpFinish(skill, m_PrevSkillLv, skill.lv));
		}
		else
		{
			LegendRoot.GetInstance().ActiveObj(new LogicCharacterSkillLevelUpFailure(skill));
		}
	}
}
