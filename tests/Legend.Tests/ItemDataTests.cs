/*
 * Checks that BaseTxtItemData.Create picks the item subclass for both a server record and a bare
 * template id. It also checks that the name, rarity, type and count come from the loaded tables.
 * CalPrice on the list sums its parts: the five-stone stack is 500 and the sword adds 250, making
 * 750.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using UnityEngine;
using Xunit;

[Collection("Tables")]
public class ItemDataTests
{
	[Fact]
	public void ItemsFromARecordAndFromATemplateId()
	{
		LocalizationManager.GetInstance().SetLanguage(SystemLanguage.ChineseSimplified);
		GameApp.GetInstance().InitConfig();
		PItem record = new PItem();
		record.id = 77;
		record.itemId = ConstantData.KAKUSEI_STONE_ID;
		record.num = 5;
		BaseTxtItemData stone = BaseTxtItemData.Create(record);
		Assert.IsType<NormalItemData>(stone);
		Assert.Equal("觉醒石", stone.name);
		Assert.Equal(ConstantItemRare.Epic, stone.rare);
		Assert.Equal(5, stone.GetCount());
		Assert.Equal(500, BaseTxtItemData.CalPrice(stone));

		PItem swordRecord = new PItem();
		swordRecord.itemId = 1001;
		swordRecord.num = 1;
		Assert.IsType<EquipmentData>(BaseTxtItemData.Create(swordRecord));
		EquipmentData sword = BaseTxtItemData.Create(1001, 1, true, 0) as EquipmentData;
		Assert.Equal("铁剑", sword.name);
		Assert.Equal(ConstantItemRare.Good, sword.rare);
		Assert.Equal(ConstantItemType.Weapon, sword.itemType);
		Assert.Equal(750, BaseTxtItemData.CalPrice(new List<BaseTxtItemData> { stone, sword }));
	}
}
