/*
 * Shows the cost of raising a character's plus level and applies it on confirmation. Refresh
 * stores the character and toggles the max-plus and not-max-plus objects. When the character is
 * not at max, it fills the material layout group with an icon for the resolve item (only if pieces
 * are needed), one for awaken stones (only if the stone cost is positive) and one for money, and
 * registers itself as the group's update handler. UpdateIconView then adds held-versus-needed
 * counts read from GameData to each icon. The confirm button checks pieces, stones and money in
 * that order and raises onCharacterPlusUp only when none is short; PlayPlusUpSuccess runs the
 * success effect, and ResumeFromPlay re-shows the panel that effect hid.
 */
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using legend.battle.logic;

public class UICharacterPlusUp : MonoBehaviour, ComIconLayoutGroup.IUpdateHandler
{
	[SerializeField] private GameObject m_UIPanel;
	[SerializeField] private UnityEngine.UI.Button m_BtnCloseAll;
	[SerializeField] private ComIconLayoutGroup m_MaterialLayoutGroup;
	[SerializeField] private UICharacterPlusUpFinish m_UICharacterPlusUpFinish;

	[SerializeField] private UnityEngine.UI.Button m_BtnConfirmSelect;

	[SerializeField] private UnityEngine.UI.Button m_BtnConfirm;
    [SerializeField] private GameObject m_GoDisableConfirm;
    [SerializeField] private GameObject m_GoMaxPlus;
    [SerializeField] private GameObject m_GoNotMaxPlus;
    [SerializeField] private GameObject m_EffectPlusLight;
    [SerializeField] private PanelManager m_SelectPanelManager;

    [SerializeField] private Animator m_AnimSelectPanel;

    /// <summary>
    /// Character last passed to Refresh; UpdateIconView and the confirm handler both read it, so
    /// both rely on Refresh having run first.
    /// </summary>
    private CharacterData m_CharData;

    public delegate void CharacterPlusUp();

    /// <summary>
    /// Starts as an empty delegate, so the confirm handler can invoke it even when nothing has
    /// subscribed.
    /// </summary>
    public CharacterPlusUp onCharacterPlusUp = delegate { };

	public UnityEngine.Events.UnityAction onTapCloseAll
	{
		// Each assignment adds one more listener to the close button rather than replacing the
		// previous one.
		set { m_BtnCloseAll.onClick.AddListener(value); }
	}

	public void Init()
	{
	}

    /// <summary>
    /// Called back by the layout group for built icons and adds a "num" sub-view chosen by the
    /// icon's data type. The count switches to FF3B31FF whenever the cost exceeds what GameData
    /// holds, e.g. a cost of 30 stones with 20 held.
    /// </summary>
    public void UpdateIconView(System.Collections.Generic.Dictionary<IconView, ComIcon> dic)
    {
        foreach (var item in dic)
        {
            var comIcon = item.Value;
            // The type tests run in this order, so an object matching an earlier test never
            // reaches the IItemData branch.
            if (item.Key.obj is AwakenStoneData)
            {
                var data = item.Key.obj as AwakenStoneData;
                    var color = data.GetCount() > GameData.GetInstance().awakenstone ? "FF3B31FF" : "FFFFFFFF";
                comIcon.AddSubView("num", new LegendSubNumIncludeIcon(GameData.GetInstance().awakenstone, data.GetCount(), color, "FFFFFFFF"));
                }
            else if (item.Key.obj is MoneyData)
            {
                var moneyData = item.Key.obj as MoneyData;
                    var color = moneyData.GetCount() > GameData.GetInstance().money ? "FF3B31FF" : "FFFFFFFF";
                comIcon.AddSubView("num", new LegendSubNumIcon(moneyData.GetCount(), color));
                }
            else if (item.Key.obj is IItemData)
            {
                    // Pieces are compared against the stored m_CharData's plus card count, not
                    // against the icon's own data, so this branch depends on the character set by
                    // Refresh.
                    var sameCardCount = GameData.GetInstance().GetSameTypeCharacterPiecesCount(m_CharData);
                var color = m_CharData.GetPlusCardCount() > sameCardCount ? "FF3B31FF" : "ACF68FFF";
                comIcon.AddSubView("num", new LegendSubNumIncludeIcon(sameCardCount, m_CharData.GetPlusCardCount(), color, "FFFFFFFF"));
                
                comIcon.AddSubView("Pieces", new LegendSubPieces());

                // The mask is added under the same condition that turns the count FF3B31FF, so a
                // short pieces icon is both colored and masked.
                if (m_CharData.GetPlusCardCount() > sameCardCount)
                {
                    comIcon.AddSubView("mask", new LegendSubMaskIcon());
                }
            }
        }
    }

    public void Refresh(CharacterData charData)
	{
            // Stored first, since UpdateIconView, registered below as the update handler, reads
            // it.
            m_CharData = charData;
            if (charData.isMaxPlus)
            {
                m_GoMaxPlus.SetActive(true);
                m_GoDisableConfirm.SetActive(true);
                
                m_GoNotMaxPlus.SetActive(false);
                m_BtnConfirm.gameObject.SetActive(false);
            }
            else
            {
                m_GoMaxPlus.SetActive(false);
                m_GoDisableConfirm.SetActive(false);

                m_GoNotMaxPlus.SetActive(true);
                m_BtnConfirm.gameObject.SetActive(true);

                var iconViewlist = new System.Collections.Generic.List<IconView>();
                // Looks up the character's resolve item in the character table to build the icon
                // that UpdateIconView treats as the pieces icon.
                var resolveItemId = CharacterReader.GetInstance().GetTable(m_CharData.characterId).resolve_item_id;
                var resolveItemData = BaseTxtItemData.Create(resolveItemId, 1);
                var resolveItemIconView = LegendItemIcon.Create(resolveItemData);
                if (charData.GetPlusCardCount() > 0)
                {
                    iconViewlist.Add(resolveItemIconView);
                }

                var plusStoneCost = charData.GetPlusStoneCost();
                if (plusStoneCost > 0)
                {
                    var awakenStone = new AwakenStoneData(plusStoneCost);
                    var awakenStoneView = LegendItemIcon.Create(awakenStone);
                    iconViewlist.Add(awakenStoneView);
                }

                // Money is always listed, even when plusMoney is zero, unlike the pieces and stone
                // icons.
                var moneyItem = LegendItemIcon.Create(new MoneyData(charData.plusMoney));
                iconViewlist.Add(moneyItem);
                m_MaterialLayoutGroup.SetIconData(iconViewlist);
                m_MaterialLayoutGroup.SetUpdateHandler(this);
                m_MaterialLayoutGroup.Build();
            }

            // Runs for both max and non-max characters, passing the current data and the next plus
            // step to the finish view.
            m_UICharacterPlusUpFinish.Refresh(charData, CharacterData.GetNextPlusCharacter(charData));
            Debug.Log("charData.plusCardCount " + charData.GetPlusCardCount());
            // Sets the same confirm visibility as the branch above, so both paths end in the same
            // state.
            m_BtnConfirm.gameObject.SetActive(!charData.isMaxPlus);
            m_GoDisableConfirm.SetActive(charData.isMaxPlus);
	}

	public void ResumeFromPlay()
    {
        m_UIPanel.SetActive(true);
    }

    /// <summary>
    /// The callback fires only after the 1.8-second effect and the avatar animation call; the panel
    /// stays hidden until ResumeFromPlay is called.
    /// </summary>
    public void PlayPlusUpSuccess(UnityEngine.Events.UnityAction onPlayOver)
    {
        StartCoroutine(StartToPlayPlusFinish(onPlayOver));
    }

    private System.Collections.IEnumerator StartToPlayPlusFinish(UnityEngine.Events.UnityAction onPlayOver)
    {
        AudioManager.GetInstance().PlaySound("Audio/UISFX/ME23");
        m_UIPanel.SetActive(false);
        m_EffectPlusLight.SetActive(true);
        yield return new WaitForSeconds(1.8f);
        m_EffectPlusLight.SetActive(false);
        // The background UI is found by name; when it has no 3D avatar, only the animation is
        // skipped and the callback still runs.
        var uiCharEduBgGo = UIRootScript.SearchUI("UICharacterEDUBG");
        var uiCharEduBg = uiCharEduBgGo.GetComponent<UICharacterEDUBG>();
        var avatar = uiCharEduBg.comCharacter3D.Get3D();
        if (avatar != null)
        {
            avatar.GetComponent<Animator>().Play("attack01");
        }

        if (onPlayOver != null)
        {
            onPlayOver.Invoke();
        }
    }

    private void Awake()
    {
        // Checks run in the order pieces, awaken stones, money, and only the first shortage's
        // dialog is shown; e.g. being short on both stones and money shows only the stone warning.
        m_BtnConfirm.onClick.AddListener(() =>
            {
                var sameCardCount = GameData.GetInstance().GetSameTypeCharacterPiecesCount(m_CharData);
                if (sameCardCount < m_CharData.GetPlusCardCount())
                {
                    LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_CHA_57}"));
                }
                else if (GameData.GetInstance().awakenstone < m_CharData.GetPlusStoneCost())
                {
                    LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_24}"));
                }
                else if (GameData.GetInstance().money < m_CharData.plusMoney)
                {
                    LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_6}"));
                }
                else
                {
                    onCharacterPlusUp();
                }
            }
        );

        // Closes whichever panel is current in the select panel manager.
        m_BtnConfirmSelect.onClick.AddListener(() =>
        {
            m_SelectPanelManager.CloseCurrent();
        });
    }

}
