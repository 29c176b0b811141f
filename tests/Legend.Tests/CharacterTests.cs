using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using GameServer;
using Libra.Unity;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class CharacterTests : IDisposable
{
	private readonly GameSocketServer m_Game = new GameSocketServer(0);

	public CharacterTests()
	{
		Host.Reset();
		m_Game.Register(1012, (player, values) =>
		{
			if (player.character.Count == 0)
			{
				Seed(player);
			}
			return new object[] { 0, player };
		});
		m_Game.Start();
		ConstantData.ServerId = 1;
		ConstantData.UID = "char-" + Guid.NewGuid();
		ConstantData.GameServerAddress = "127.0.0.1:" + m_Game.Port;
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<LegendRoot>();
		Assert.True(Host.RunUntil(() => LegendRoot.GetInstance() != null, 10f));
		GameData.GetInstance().Player = null;
		NetworkManager.GetHandler().StartToConnect();
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Assert.True(Host.RunUntil(() => GameData.GetInstance().Player != null, 10f));
	}

	public void Dispose()
	{
		NetworkManager.GetHandler().CloseConection();
		Host.Reset();
		m_Game.Stop();
	}

	/// <summary>
	/// Knight (lv 10), Mage (lv 3) and a Paladin (plus 4) one awakening short of its second passive,
	/// with exp potions, skill books, shards, awaken stones and gold.
	/// </summary>
	private static void Seed(PPlayer player)
	{
		player.goldCoin = 20000;
		player.character.Add(Character(1, 1, 10, 0));
		player.character.Add(Character(2, 2, 3, 0));
		player.character.Add(Character(3, 5, 20, 4));
		player.items.Add(Item(11, 15001, 5));
		player.items.Add(Item(12, 17001, 6));
		player.items.Add(Item(13, 18005, 25));
		player.items.Add(Item(14, 16001, 3));
	}

	private static PCharacter Character(int id, int characterId, int lv, int plus)
	{
		PCharacter c = new PCharacter();
		c.id = id;
		c.characterId = characterId;
		c.lv = lv;
		c.exp = 0;
		c.plus = (sbyte)plus;
		c.skill1Lv = 1;
		c.skill2Lv = 1;
		return c;
	}

	private static PItem Item(int id, int itemId, int num)
	{
		PItem p = new PItem();
		p.id = id;
		p.itemId = itemId;
		p.num = num;
		return p;
	}

	private static bool Shows(string text)
	{
		return Host.ListUI().Contains(text);
	}

	private static void Click(string path)
	{
		Host.Click(path);
		Host.RunUntil(() => false, 0.3f);
	}

	private static void OpenPage(string name)
	{
		LegendRoot.GetInstance().ActiveObj(new LogicCharacterEDUList());
		Host.Step();
		Host.Step();
		for (int i = 0; i < 3; i++)
		{
			if (Shows("m_CharacterLayout/Item" + i + "/Name \"" + name + "\""))
			{
				Click("UICharacterList/m_CharacterLayout/Item" + i);
				return;
			}
		}
		Assert.Fail(Host.ListUI());
	}

	[Fact]
	public void ListFiltersSortsAndPicksAHero()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicCharacterEDUList());
		Host.Step();
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Name \"Paladin\""), Host.ListUI());
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item2/Name \"Mage\""), Host.ListUI());

		Click("UICharacterList/m_ComCharFilterDropdown/Option3");
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Name \"Mage\""), Host.ListUI());
		Assert.False(Shows("\"Paladin\""));
		Click("UICharacterList/m_ComCharFilterDropdown/Option0");
		Click("UICharacterList/m_ComCharSortDropdown/Option2");
		Assert.True(Shows("UICharacterList/m_ComCharSortDropdown/m_Caption \"觉醒\""), Host.ListUI());
		Assert.True(Shows("UICharacterList/m_CharacterLayout/Item0/Plus \"+4\""), Host.ListUI());

		Click("UICharacterList/m_CharacterLayout/Item1");
		Assert.True(Shows("UICharacterEDU/m_ComName/m_TxtName \"Knight\""), Host.ListUI());
		Assert.True(Shows("UICharacterEDU/m_TxtLv \"Lv.10/60\""), Host.ListUI());
	}
}
