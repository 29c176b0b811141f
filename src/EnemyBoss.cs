/*
 * Shows a boss actor through the shared HUD boss health bar instead of the actor's own bar. Its
 * buff icons are moved into that HUD bar. InitUI finds the HUD bar and hides the personal bar. The
 * health overrides then keep the fill amount and the number text in step with hp and shield.
 * DoDead destroys the HUD bar, and ShowHpBar keeps the personal bar hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using legend.battle.logic;
using legend;
using legend.sound;
using g.txt;
using legend.pool;
using legend.utils;
using legend.analytics;
using DG.Tweening;

public class EnemyBoss : Actor3D
{
        public GameObject bossHpBar;
        public Image bossHpFillSprite;

        protected Text bossHpText= null;

        public EnemyBoss()
        {
                // The role rect is set to 360 by 720 for the boss.
                mRoleRectX = 360;
                mRoleRectY = 720;
        }

        public override void MoveAppear(AppearType appearType)
        {
                // A boss appears directly at its slot, with no approach move.
                GetTransform().position = M_SceneManager3D.positions[character.PosID].position;
        }


        public override void InitUI()
        {
                base.InitUI();
                bossHpBar = GameObject.Find("HUD/Center Top").transform.Find("bloodBg").gameObject;
                bossHpBar.SetActive(true);

                if (bossHpBar != null)
                {
                        // The buff bar is reparented under the HUD bar. Its grid is anchored to
                        // the upper right with a constraint count of 8.
                        buffBarObj.transform.parent = bossHpBar.transform;

                        buffBarObj.GetComponent<GridLayoutGroup>().childAlignment = TextAnchor.UpperRight;
                        buffBarObj.GetComponent<GridLayoutGroup>().constraintCount = 8;
                        buffBarObj.GetComponent<GridLayoutGroup>().startCorner = GridLayoutGroup.Corner.UpperRight;
                        bossHpFillSprite = bossHpBar.transform.Find("raidBossHp").GetComponentInChildren<Image>();
                        bossHpText = bossHpFillSprite.transform.Find("currentHpTxt").GetComponentInChildren<Text>();
                }
                // The per-actor bar is hidden because the HUD bar replaces it.
                hpBarObj.SetActive(false);
        }


        protected override void UpdateHPDisplayFilledSprite()
        {
                base.UpdateHPDisplayFilledSprite();

                int maxHP = character.cAttribute.value[CharAttrType.MaxHP];
                if (bossHpFillSprite != null)
                {
                        // Multiplying by 1f avoids integer division. For example, hp 300 of maxHP
                        // 1200 gives a fill of 0.25.
                        bossHpFillSprite.fillAmount = hp * 1f / maxHP;
                }
        }

        protected override void UpdateHPBar() 
        {

                base.UpdateHPBar();

                // Nothing is updated until the body object, the HUD instance and creation are all
                // ready.
                if (bipObj == null || HUDScript.GetInstance() == null || !createdComplete)
                {
                        return;
                }
                if(this.bipObj != null)
                 {
                        
                        this.buffBarObj.transform.localPosition = new Vector3(350f, -35f+ 0f, 0);
                }
                // A positive shield is added to the shown number. For example, shield 50 with hp
                // 200 displays 250.
                if(this.shield > 0 )
                     {
                          this.bossHpText.text = (this.shield+this.hp).ToString();
                     }
                    else
                    {
                          this.bossHpText.text = this.hp.ToString();
                    }
          
                HUDScript.GetInstance().SetRaidBossDamageText();
        }

        public override void DoDead()
        {
                base.DoDead();

                // The HUD bar is destroyed when the boss dies.
                UnityEngine.Object.Destroy(bossHpBar);
        }

        public override void ShowHpBar()
        {
                base.ShowHpBar();

                // The base ShowHpBar may activate the personal bar, so it is hidden again here.
                hpBarObj.SetActive(false);
        }
}
