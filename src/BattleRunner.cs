using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;

/// <summary>
/// A level battle on the battle engine, as the client plays it and the server settles it: the
/// attackers on their places against the level's waves in order (the next comes on when one is
/// beaten), the given orders carried out in their turns; the defenders win after
/// battle_max_turn turns.
/// </summary>
public class BattleRunner
{
	public BattleManager battleManager;

	private List<int> m_Waves;
	private int m_Wave;
	private int m_MaxTurns;

	public BattleRunner(long seed, PCharacter[] attackers, List<int> waves, int levelId)
	{
		battleManager = new BattleManager(seed);
		battleManager.battleManagerData.LevelID = levelId;
		for (int i = 0; i < attackers.Length; i++)
		{
			if (attackers[i] != null)
			{
				battleManager.AddCharacter(i, attackers[i].characterId, attackers[i]);
			}
		}
		m_Waves = waves;
		battleManager.AddEnemyWave(waves[0]);
		m_MaxTurns = g.formula.GFormula.runIntFormula(ConstantData.Frm_Battle_Max_Turn);
	}

	public bool IsOver
	{
		get
		{
			return battleManager.GPlayer.winTeam != -1;
		}
	}

	/// <summary>
	/// 1-based: the wave being fought.
	/// </summary>
	public int Wave
	{
		get
		{
			return m_Wave + 1;
		}
	}

	public Turn NextTurn(List<Order> given)
	{
		GPlayer player = battleManager.GPlayer;
		foreach (Order o in given)
		{
			player.GiveOrder(o);
		}
		Turn turn = player.NextTurn();
		if (player.winTeam == 0 && m_Wave + 1 < m_Waves.Count)
		{
			m_Wave++;
			battleManager.AddEnemyWave(m_Waves[m_Wave]);
			foreach (Character c in battleManager.GetCharacterList())
			{
				if (c.PosID >= 6 && !c.IsDead)
				{
					c.cAttribute.MP = c.cAttribute.value[CharAttrType.EnergyOnStart];
				}
			}
			player.winTeam = -1;
		}
		if (player.winTeam == -1 && player.turnList.Count >= m_MaxTurns)
		{
			player.winTeam = 1;
		}
		return turn;
	}

	/// <summary>
	/// Plays the whole battle with the packed orders.
	/// </summary>
	public void Run(List<int> ordersPack)
	{
		while (!IsOver)
		{
			NextTurn(OrderPacker.Unpack(ordersPack, battleManager.GPlayer.turnList.Count + 1));
		}
	}
}
