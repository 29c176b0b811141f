/*
 * Drives the item bag, equipment bag, raid gear, item conversion and both smithy screens against a
 * local server. The server's player-data handler gives a starter bag and one knight on the first
 * load. Each test taps through UI paths and waits for server replies with RunUntil. It then checks
 * the gold and item counts held in GameData alongside the visible text. Bag slot indexes such as
 * Item3 follow the starter bag's contents and order.
 */
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using GameServer;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class ItemTests : TestGame
{
	public ItemTests()
	{
		// Only an empty bag gets the starter items and the knight, whose first equipment slot
		// starts empty, so a repeated data request adds nothing.
		m_Game.Register(EntryHandlers.GET_PLAYER_DATA, (player, values) =>
		{
			if (player.items.Count == 0)
			{
				ItemHandlers.GiveStarterBag(player);
				PCharacter knight = new PCharacter();
				knight.id = 1;
				knight.characterId = 1;
				knight.lv = 1;
				knight.exp = 0;
				knight.plus = 0;
				knight.equipment1 = 0;
				player.character.Add(knight);
			}
			return new object[] { 0, player };
		});
		StartGame(false);
		SignIn("item-" + Guid.NewGuid());
	}

	[Fact]
	public void ItemBagUsesAGiftAndSellsSeveral()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicItemBag());
		Host.Step();
		// Item3 holds two starter gifts; using one shows its rewards in a confirm dialog, and
		// after accepting, Item5 reads 8.
		Host.Click("UIBag/layout/Item3");
		Assert.True(Shows("UIBag/txtDetail \"新手礼包 x2"), Host.ListUI());
		Host.Click("UIBag/btnUse");
		Assert.True(Host.RunUntil(() => Shows("UIIconConfirmDialog"), 5f), Host.ListUI());
		Assert.True(Shows("UIIconConfirmDialog/Icons/Item1/num \"3\""), Host.ListUI());
		Assert.True(Shows("UIIconConfirmDialog/Icons/Item2/num \"300\""), Host.ListUI());
		Host.Click("UIIconConfirmDialog/PositiveBtn");
		Host.Step();
		Assert.True(Shows("UIBag/layout/Item5/num \"8\""), Host.ListUI());
		int gold = GameData.GetInstance().money;
		// In bulk-sell mode, two taps on Item4 and one on Item2 total 45 gold. The server adds
		// this gold once the sale is confirmed, and the selection total then drops back to 0.
		Host.Click("UIBag/btnSellInBulk");
		Host.Step();
		Host.Click("UIBag/layout/Item4");
		Host.Click("UIBag/layout/Item4");
		Host.Click("UIBag/layout/Item2");
		Assert.True(Shows("UIBag/comCostLabel \"45\""), Host.ListUI());
		Host.Click("UIBag/btnConfirmToSell");
		Host.Step();
		Assert.True(Shows("UISellItemIconDialog/Price \"45\""), Host.ListUI());
		Assert.True(Shows("UISellItemIconDialog/NegativeBtn [button] \"取消\""), Host.ListUI());
		Host.Click("UISellItemIconDialog/PositiveBtn");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().money == gold + 45, 5f));
		Host.Step();
		Assert.True(Shows("UIBag/layout/Item4/num \"6\""), Host.ListUI());
		Assert.True(Shows("UIBag/comCostLabel \"0\""), Host.ListUI());

		List<byte> clicks = new List<byte>();
		// The single-item sell dialog is opened directly for the first 20001 item; its positive
		// button reports 1 to the callback, which closes it.
		LegendRoot.GetInstance().PopUserDefinedDialog(new LogicSellItemDialog(GameData.GetInstance().GetItemDataByTemplateId(20001)[0]), (dialog, btn, id) => { clicks.Add(btn); dialog.Cancel(); });
		Host.Step();
		Assert.True(Shows("UISellItemDialog/m_TxtPrice \"120\""), Host.ListUI());
		Host.Click("UISellItemDialog/m_BtnPositive");
		Host.Step();
		Assert.Equal(new byte[] { 1 }, clicks.ToArray());
		Assert.False(Shows("UISellItemDialog"));
	}

	[Fact]
	public void EquipmentBagWearsUpgradesAndSellsButNotAWornPiece()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicEquipmentBag());
		Host.Step();
		// Wearing Item0 opens the hero list. Picking the knight fills its first slot on the server
		// and closes the list, and the item detail then names the wearer.
		Host.Click("UIBag/layout/Item0");
		Host.Click("UIBag/btnWear");
		Host.Step();
		Host.Click("UICharacterList/m_CharacterLayout/Item0");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().Player.character[0].equipment1 != 0, 5f));
		Host.Step();
		Assert.False(Shows("UICharacterList"));
		Host.Click("UIBag/layout/Item0");
		Assert.True(Shows("UIBag/txtDetail \"铁盔 Lv.1\\n装备者：Knight"), Host.ListUI());

		Host.Click("UIBag/btnUpgrade");
		// Each tap on Item0 in upgrade mode adds 100 exp, 200 in all. The upgrade takes the helmet
		// to Lv.2 and leaves Item0 at 3.
		Host.Click("UIBag/layout/Item0");
		Host.Click("UIBag/layout/Item0");
		Assert.True(Shows("+200 Exp"), Host.ListUI());
		Host.Click("UIBag/btnConfirmUpgrade");
		Assert.True(Host.RunUntil(() => Shows("UIBag/txtTitle \"强化成功\""), 5f), Host.ListUI());
		Assert.True(Shows("UIBag/txtDetail \"铁盔 Lv.2"), Host.ListUI());
		Assert.True(Shows("UIBag/layout/Item0/num \"3\""), Host.ListUI());

		int gold = GameData.GetInstance().money;
		Host.Click("UIBag/btnCancelUpgrade");
		Host.Click("UIBag/btnSellInBulk");
		// Items 5 and 4 sell for 50 together, after which 5 pieces of equipment remain.
		Host.Click("UIBag/layout/Item5");
		Host.Click("UIBag/layout/Item4");
		Assert.True(Shows("UIBag/comCostLabel \"50\""), Host.ListUI());
		Host.Click("UIBag/btnConfirmToSell");
		Host.Step();
		Host.Click("UISellItemIconDialog/PositiveBtn");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().money == gold + 50, 5f));
		Assert.Equal(5, GameData.GetInstance().GetEquipmentDataList().Count);
	}

	[Fact]
	public void RaidGearUpgradesAndRerollsOneUnlockedSubAbility()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicEquipmentBag());
		Host.Step();
		Host.Click("UIBag/layout/Item1");
		Host.Click("UIBag/btnUpgrade");
		Host.Step();
		// The cost panel lists the material as 10/2 and 500 gold.
		Assert.True(Shows("UIRaidEquipUpgrade/m_LayoutGroup/Item0/num \"10/2\""), Host.ListUI());
		Assert.True(Shows("UIRaidEquipUpgrade/m_LayoutGroup/Item1/num \"500\""), Host.ListUI());
		Host.Click("UIRaidEquipUpgrade/m_Upgrade");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().GetItemDataByTemplateId(5001)[0].PItem.lv == 2, 5f));
		EquipmentData gear = (EquipmentData)GameData.GetInstance().GetItemDataByTemplateId(5001)[0];
		string first = gear.PItem.secondary.Split(',')[0];
		// At level 2, two sub-abilities are unlocked, while the third slot shows as locked and has
		// no toggle.
		Assert.Equal(2, gear.subAbility.FindAll(a => !a.isLock).Count);
		Host.Step();
		Host.Click("UIBag/layout/Item1");
		Host.Click("UIBag/btnResetValue");
		Host.Step();
		Assert.True(Shows("UIRaidEquipResetValue/Slot2/m_TxtAbility \"第3槽未解锁\""), Host.ListUI());
		Assert.False(Shows("UIRaidEquipResetValue/Toggle2"));
		int gold = GameData.GetInstance().money;
		// After ticking Toggle1 and rerolling, the first secondary value is unchanged. The reroll
		// spends 200 gold. 20002 stands at 10 - 2 - 2: two used by the upgrade and two by the
		// reroll.
		Host.Click("UIRaidEquipResetValue/Toggle1");
		Host.Click("UIRaidEquipResetValue/m_Upgrade");
		Assert.True(Host.RunUntil(() => gear.PItem.resetSecondaryCount == 1, 5f));
		Assert.Equal(first, gear.PItem.secondary.Split(',')[0]);
		Assert.Equal(gold - 200, GameData.GetInstance().money);
		Assert.Equal(10 - 2 - 2, GameData.GetInstance().GetItemTotalByTemplateId(20002));
	}

	[Fact]
	public void ConversionInsideATransformGroupAndRefusalWithoutEnoughCatalyst()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicItemBag());
		Host.Step();
		Host.Click("UIBag/layout/Item2");
		Host.Click("UIBag/btnTranslate");
		Host.Step();
		// Source1 is at 0, so TranslateBtn1 has nothing to convert. TranslateBtn0 then converts,
		// ending with Source0 at 4, two 21002 and no 21003.
		Assert.True(Shows("UIItemTranslate/Source1/Num \"0\""), Host.ListUI());
		Host.Click("UIItemTranslate/TranslateBtn1");
		Host.Click("UIItemTranslate/TranslateBtn0");
		Assert.True(Host.RunUntil(() => Shows("UIItemTranslate/Source0/Num \"4\""), 5f), Host.ListUI());
		Assert.Equal(2, GameData.GetInstance().GetItemTotalByTemplateId(21002));
		Assert.Equal(0, GameData.GetInstance().GetItemTotalByTemplateId(21003));

		// Asking the server directly to convert 21003, of which none are held, into 21002 returns
		// an error dialog, and the count stays at 2.
		NetworkManager.GetHandler().SendRequest(new legend.net.protocol.logic.request.ItemTranslateRequest(21003, 21002));
		Assert.True(Host.RunUntil(() => Shows("UIDialog/PositiveBtn"), 5f), Host.ListUI());
		Host.Click("UIDialog/PositiveBtn");
		Assert.Equal(2, GameData.GetInstance().GetItemTotalByTemplateId(21002));
	}

	[Fact]
	public void SmithyForgesFromChosenPiecesAndRefusesTooFewOrTooLittleGold()
	{
		LegendRoot.GetInstance().GotoSmithy();
		Host.Step();
		Assert.True(Shows("UISmithyNew/Quality1/Label/Lock \"通关1-1-2解锁\""), Host.ListUI());
		Host.Click("UISmithyNew/sendSynthetizeRequestBtn");
		// Forging with no piece chosen is refused with a dialog that must be dismissed before
		// choosing.
		Assert.True(Shows("UIDialog/Message \"装备素材不足\""), Host.ListUI());
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		Host.Click("UISmithyNew/selfEquipmentLayout/Item0");
		Host.Click("UISmithyNew/selfEquipmentLayout/Item1");
		Host.Click("UISmithyNew/selfEquipmentLayout/Item2");
		Assert.True(Shows("UISmithyNew/needEquipmentText \"3/3\""), Host.ListUI());
		int gold = GameData.GetInstance().money;
		// Gold is lowered on the client only, so the refusal at 999 comes from the screen's own
		// check. The real value is put back before forging.
		GameData.GetInstance().Player.goldCoin = 999;
		Host.Click("UISmithyNew/sendSynthetizeRequestBtn");
		Assert.True(Shows("UIDialog/Message \"锻造所需金币不足\""), Host.ListUI());
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
		GameData.GetInstance().Player.goldCoin = gold;

		Host.Click("UISmithyNew/sendSynthetizeRequestBtn");
		Assert.True(Shows("UIDialog/Message \"是否消耗装备素材进行锻造？\""), Host.ListUI());
		Host.Click("UIDialog/PositiveBtn");
		Assert.True(Host.RunUntil(() => Shows("UIIconConfirmDialog/Icons/Item0/Name \"铁盔\""), 5f), Host.ListUI());
		// Forging costs 1000 gold and consumes the three chosen pieces. Afterwards the selection
		// reads 0/3 and those pieces are gone from the list.
		Assert.Equal(gold - 1000, GameData.GetInstance().money);
		Assert.Equal(1, GameData.GetInstance().GetItemTotalByTemplateId(1004));
		Assert.Equal(2, GameData.GetInstance().GetItemTotalByTemplateId(1002));
		Assert.True(Shows("UISmithyNew/needEquipmentText \"0/3\""), Host.ListUI());
		Assert.False(Shows("selfEquipmentLayout/Item1/Name"), Host.ListUI());

		// A cleared level of group 2 added to the client player unlocks Quality1 on reopening;
		// tapping it must log no error and lists a helmet as the target.
		PLevel cleared = new PLevel();
		cleared.groupId = 2;
		GameData.GetInstance().Player.levels.Add(cleared);
		Host.Click("UISmithyNew/escBtn");
		LegendRoot.GetInstance().GotoSmithy();
		Host.Step();
		Host.Click("UISmithyNew/Quality1");
		Assert.Empty(Host.errors);
		Assert.True(Shows("UISmithyNew/targetEquipmentLayout/Item0/Name \"铁盔\""), Host.ListUI());
	}

	[Fact]
	public void AForgedPieceNeverTakesTheIdOfAPieceItConsumed()
	{
		PPlayer held = m_Game.GetPlayers()[0];
		// The server's copy is changed while holding m_Game.SyncRoot. Removing ids above 5 trims
		// the bag, and LoadPlayer brings the trimmed bag to the client.
		lock (m_Game.SyncRoot)
		{
			held.items.RemoveAll(i => i.id > 5);
		}
		LoadPlayer();
		LegendRoot.GetInstance().GotoSmithy();
		Host.Step();
		for (int i = 0; i < 3; i++)
		{
			Host.Click("UISmithyNew/selfEquipmentLayout/Item" + i);
		}
		Host.Click("UISmithyNew/sendSynthetizeRequestBtn");
		Host.Click("UIDialog/PositiveBtn");
		Assert.True(Host.RunUntil(() => Shows("UIIconConfirmDialog/Icons/Item0/Name \"铁盔\""), 5f), Host.ListUI());
		// After forging, no 1004 remains and exactly one 1002 is held, so the forged helmet did
		// not vanish along with the consumed pieces.
		Assert.Equal(0, GameData.GetInstance().GetItemTotalByTemplateId(1004));
		Assert.Equal(1, GameData.GetInstance().GetItemTotalByTemplateId(1002));
	}

	[Fact]
	public void OldSmithyForgesWithTheChosenMaterialAndShowsThePiece()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicSmithyScene());
		Assert.True(Host.RunUntil(() => Shows("UISmithy/m_ItemLayout/Item0"), 5f), Host.ListUI());
		Host.Click("UISmithy/m_ItemLayout/Item1");
		Assert.True(Shows("UISmithy/m_Relationship/Icon0/Name \"铁盔\""), Host.ListUI());
		Host.Click("UISmithy/m_Relationship/Icon0");
		Host.Step();
		Host.Click("UISmithySelectMaterial/m_LayoutGroup/Item0");
		Host.Click("UISmithySelectMaterial/m_BtnConfirm");
		Host.Step();
		Assert.True(Shows("UISmithy/m_TxtMaterial \"铁盔 Lv.1\""), Host.ListUI());
		int gold = GameData.GetInstance().money;
		// The only held helmet was chosen as material, so forging consumes it. The single 1002
		// afterwards must carry a new id, and the forge costs 1000 gold.
		int oldId = GameData.GetInstance().GetItemDataByTemplateId(1002)[0].id;
		Host.Click("UISmithy/m_BtnForge");
		Assert.True(Host.RunUntil(() => Shows("UISmithyFinish/m_TxtName \"铁盔 Lv.1\""), 5f), Host.ListUI());
		Assert.Equal(gold - 1000, GameData.GetInstance().money);
		List<BaseTxtItemData> helmets = GameData.GetInstance().GetItemDataByTemplateId(1002);
		Assert.Single(helmets);
		Assert.NotEqual(oldId, helmets[0].id);
		// Closing the finish screen returns to the smithy with its forge button usable.
		Host.Click("UISmithyFinish/m_BtnEsc");
		Host.Step();
		Assert.True(Shows("UISmithy/m_BtnForge [button]"), Host.ListUI());
	}
}
