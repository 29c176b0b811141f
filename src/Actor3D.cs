using System.Collections.Generic;
using DG.Tweening;
using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// One battle character on the battle scene: its model at its slot, and on the HUD its HP and
/// shield bar and its buff icons; the buffs a turn adds play their effects in turn.
/// </summary>
public class Actor3D : GameEntity
{
	/// <summary>
	/// The enemy table's rows from this id are the bosses (the fiend lords and raid bosses).
	/// </summary>
	private const int k_FirstBossEnemy = 5001;

	private const float k_EffectTime = 2f;

	public Character character;
	public GameObject hpBarObj;
	public GameObject buffBarObj;

	protected GameObject bipObj;
	protected bool createdComplete;
	protected int hp;
	protected int shield;
	protected float mRoleRectX = 120;
	protected float mRoleRectY = 240;

	private GameObject m_UIObj;
	private Image m_HpFill;
	private Image m_ShieldFill;
	private Text m_HpText;
	private CreatBuffEffectArray m_BuffEffects;

	protected SceneManager3D M_SceneManager3D
	{
		get { return SceneManager3D.GetInstance(); }
	}

	/// <summary>
	/// The actor of the character: the player's side plain, an enemy sliding in, a boss at its slot.
	/// </summary>
	public static Actor3D Create(Character c)
	{
		Actor3D actor = !c.IsEnemy() ? new Actor3D() : c.enemyID >= k_FirstBossEnemy ? new EnemyBoss() : new Enemy3D();
		actor.character = c;
		GameObject model = ResourcesLoad.LoadAsset("Model/" + (int)c.cType);
		model.name = actor.GetType().Name + c.PosID;
		model.transform.SetParent(actor.M_SceneManager3D.transform, false);
		actor.SetObject(model);
		actor.bipObj = model;
		actor.m_BuffEffects = model.AddComponent<CreatBuffEffectArray>();
		actor.m_BuffEffects.actor = actor;
		actor.InitUI();
		actor.createdComplete = true;
		actor.UpdateHPBar();
		actor.ShowHpBar();
		return actor;
	}

	public virtual void MoveAppear(AppearType appearType)
	{
		GetTransform().position = M_SceneManager3D.positions[character.PosID].position;
	}

	protected void MoveToTargetPos(Vector3 pos, float time)
	{
		GetTransform().DOMove(pos, time);
	}

	public virtual void InitUI()
	{
		m_UIObj = UIRootScript.AddPrefabComponentTo("UI/Battle/ActorUI", HUDScript.GetInstance().transform);
		m_UIObj.name = entityObject.name;
		hpBarObj = m_UIObj.transform.Find("hpBar").gameObject;
		hpBarObj.transform.localPosition = new Vector3(0f, mRoleRectY, 0f);
		m_HpFill = hpBarObj.transform.Find("hpFill").GetComponent<Image>();
		m_ShieldFill = hpBarObj.transform.Find("shieldFill").GetComponent<Image>();
		m_HpText = hpBarObj.transform.Find("hpTxt").GetComponent<Text>();
		buffBarObj = m_UIObj.transform.Find("buffBar").gameObject;
		buffBarObj.transform.localPosition = new Vector3(-mRoleRectX / 2f, mRoleRectY, 0f);
	}

	public virtual void ShowHpBar()
	{
		hpBarObj.SetActive(true);
	}

	/// <summary>
	/// After a turn: the bars and icons as the character stands, and the effects of the buffs the
	/// turn gave it.
	/// </summary>
	public void ShowTurn(Turn turn)
	{
		UpdateHPBar();
		ShowBuffIcons();
		if (turn == null)
		{
			return;
		}
		List<BuffChangeAfterAction> changes = new List<BuffChangeAfterAction>(turn.buffChangeList);
		foreach (ActionResult ar in turn.actionResultList)
		{
			changes.AddRange(ar.buffChangeListBeforeAction);
			changes.AddRange(ar.buffChangeList);
		}
		foreach (BuffChangeAfterAction change in changes)
		{
			if (change.changeType == BuffChangeType.Add && change.buff.buffReceiver == character)
			{
				m_BuffEffects.Init(change.buff);
			}
		}
	}

	protected virtual void UpdateHPBar()
	{
		hp = character.cAttribute.HP;
		shield = character.cAttribute.value[CharAttrType.Shield];
		UpdateHPDisplayFilledSprite();
		m_HpText.text = (shield + hp).ToString();
	}

	protected virtual void UpdateHPDisplayFilledSprite()
	{
		int maxHP = character.cAttribute.value[CharAttrType.MaxHP];
		m_HpFill.fillAmount = hp * 1f / maxHP;
		m_ShieldFill.fillAmount = shield * 1f / maxHP;
	}

	/// <summary>
	/// One icon a buff in effect, named after the buff's row of the effect list.
	/// </summary>
	private void ShowBuffIcons()
	{
		List<Buff> buffs = new List<Buff>();
		foreach (List<Buff> list in character.buffDicList.Values)
		{
			buffs.AddRange(character.GetBuffListInEffect(list));
		}
		Transform bar = buffBarObj.transform;
		for (int i = 0; i < buffs.Count || i < bar.childCount; i++)
		{
			if (i >= buffs.Count)
			{
				bar.GetChild(i).gameObject.SetActive(false);
				continue;
			}
			GameObject icon = i < bar.childCount ? bar.GetChild(i).gameObject : new GameObject();
			icon.transform.SetParent(bar, false);
			icon.name = SkillSoundReader.GetInstance().GetBuffEffectKey(buffs[i]);
			(icon.GetComponent<Image>() ?? icon.AddComponent<Image>()).SetImage(icon.name);
			icon.SetActive(true);
		}
	}

	public string GetBuffEffectName(Buff buff, TXTskill_list ta)
	{
		return ta == null ? string.Empty : ta.effect;
	}

	/// <summary>
	/// The buff's effect on the model with its sound; unless kept, the effect goes after its time.
	/// </summary>
	public void CreatBuffEffectObj(Buff buff, bool keep, string effectName, TXTskill_list ta)
	{
		if (ta == null)
		{
			return;
		}
		GameObject effect = ResourcesLoad.LoadAsset("Effect/" + effectName);
		effect.name = SkillSoundReader.GetInstance().GetBuffEffectKey(buff);
		effect.transform.SetParent(entityObject.transform, false);
		if (!keep)
		{
			Object.Destroy(effect, k_EffectTime);
		}
		AudioManager.GetInstance().PlaySound("Audio/" + ta.sound);
	}

	public virtual void DoDead()
	{
		Object.Destroy(m_UIObj);
		Object.Destroy(entityObject);
	}
}
