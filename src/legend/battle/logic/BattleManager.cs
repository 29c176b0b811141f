using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.utils;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// One battle: the 12 positions (0-5 the attackers, 6-11 the defenders; an empty position holds
	/// a dead character of type None), the seeded random stream, the big shields and the turn loop.
	/// </summary>
	public class BattleManager
	{
		public GPlayer GPlayer;
		public string battleLog = string.Empty;
		public int buffSequenceID;
		public BattleManagerData battleManagerData = new BattleManagerData();
		public BattleQuestBonus battleQuestBonus = new BattleQuestBonus();

		private List<Character> m_Characters = new List<Character>();
		private GRandom m_Random;
		private SkillManager m_SkillManager;
		private BigShield[] m_BigShields = new BigShield[2];
		private List<int> m_ExtraMoves = new List<int>();

		public BattleManager(long seed)
		{
			m_Random = new GRandom(seed);
			m_SkillManager = new SkillManager(this);
			BuffFactory.GetInstance().SetBattleManager(this);
			for (int i = 0; i < 12; i++)
			{
				m_Characters.Add(CreateEmpty(i));
			}
			GPlayer = new GPlayer(this);
		}

		private Character CreateEmpty(int pos)
		{
			Character c = new Character();
			c.PosID = pos;
			c.cType = CharacterType.None;
			c.IsDead = true;
			c.skillManager = m_SkillManager;
			return c;
		}

		public SkillManager GetSkillManager()
		{
			return m_SkillManager;
		}

		/// <summary>
		/// A character of the character table at pos, with the level and skill levels of pChar.
		/// </summary>
		public Character AddCharacter(int pos, int cType, PCharacter pChar)
		{
			Character c = new Character();
			c.PosID = pos;
			c.cType = (CharacterType)cType;
			c.pCharacter = pChar;
			c.Level = pChar.lv;
			m_Characters[pos] = c;
			c.Init(m_SkillManager, CharacterTableType.Character, pos < 6, false);
			return c;
		}

		/// <summary>
		/// An enemy of the enemy table at pos: its character, level and stats come from its row.
		/// </summary>
		public Character AddEnemy(int pos, int enemyId)
		{
			TXTenemy table = EnemyReader.GetInstance().GetTable(enemyId);
			Character c = new Character();
			c.PosID = pos;
			c.cType = (CharacterType)table.character;
			c.enemyID = enemyId;
			c.Level = table.lv;
			m_Characters[pos] = c;
			c.Init(m_SkillManager, CharacterTableType.Enemy, pos < 6, false);
			return c;
		}

		/// <summary>
		/// The enemies of one wave of the enemy wave table, on the defending side.
		/// </summary>
		public void AddEnemyWave(int waveId)
		{
			TXTenemywave wave = EnemyWaveReader.GetInstance().GetTable(waveId);
			int[] enemies = { wave.enemy_1, wave.enemy_2, wave.enemy_3, wave.enemy_4, wave.enemy_5, wave.enemy_6 };
			for (int i = 0; i < 6; i++)
			{
				if (enemies[i] != 0)
				{
					AddEnemy(6 + i, enemies[i]);
				}
			}
		}

		public Character RaiseNewCharacter(int cType, int pos)
		{
			PCharacter pChar = new PCharacter();
			pChar.characterId = cType;
			pChar.lv = 1;
			pChar.skill1Lv = 1;
			pChar.skill2Lv = 1;
			pChar.skill3Lv = 1;
			pChar.skill4Lv = 1;
			Character c = AddCharacter(pos, cType, pChar);
			c.cAttribute.MP = c.cAttribute.value[CharAttrType.EnergyOnStart];
			return c;
		}

		public Character GetCharacter(int pos)
		{
			if (pos < 0 || pos >= m_Characters.Count)
			{
				return null;
			}
			return m_Characters[pos];
		}

		public List<Character> GetCharacterList()
		{
			return m_Characters;
		}

		public GRandom GetRandomG()
		{
			return m_Random;
		}

		public bool HasBigShield(int side)
		{
			return m_BigShields[side] != null;
		}

		public BigShield GetBigShield(int side)
		{
			return m_BigShields[side];
		}

		public void CreateBigShield(int side, CharacterAttribute attribute, int hp)
		{
			BigShield bs = new BigShield();
			bs.Hp = hp;
			bs.cAttribute = attribute;
			m_BigShields[side] = bs;
		}

		public void DestroyBigShield(int side)
		{
			m_BigShields[side] = null;
		}

		public void SetExtraNextMove(int pos)
		{
			m_ExtraMoves.Add(pos);
		}

		/// <summary>
		/// Takes the positions granted an extra move since the last call.
		/// </summary>
		public List<int> TakeExtraMoves()
		{
			List<int> moves = m_ExtraMoves;
			m_ExtraMoves = new List<int>();
			return moves;
		}

		private List<Character> GetAlive(int side)
		{
			List<Character> list = new List<Character>();
			foreach (Character c in m_Characters)
			{
				if (!c.IsDead && c.PosID / 6 == side)
				{
					list.Add(c);
				}
			}
			return list;
		}

		public bool IsSideAllDead(int side)
		{
			return GetAlive(side).Count == 0;
		}

		public Character GetMinHPEnemy(int pos)
		{
			Character result = null;
			foreach (Character c in GetAlive(1 - pos / 6))
			{
				if (result == null || c.cAttribute.HP < result.cAttribute.HP)
				{
					result = c;
				}
			}
			return result;
		}

		private Character GetMinRatioAlly(int pos, bool useMP, bool skipStone)
		{
			Character result = null;
			fix64 min = (fix64)2;
			foreach (Character c in GetAlive(pos / 6))
			{
				if (skipStone && c.HasBuff(BuffType.Stone))
				{
					continue;
				}
				fix64 ratio = useMP ? (fix64)c.cAttribute.MP / (fix64)c.cAttribute.value[CharAttrType.MaxMP] : (fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP];
				if (ratio < min)
				{
					min = ratio;
					result = c;
				}
			}
			return result;
		}

		public Character GetMinHPRatioAlly(int pos)
		{
			return GetMinRatioAlly(pos, false, false);
		}

		public Character GetMinMPRatioAlly(int pos)
		{
			return GetMinRatioAlly(pos, true, false);
		}

		public Character GetMinHPRatioAndNoStoneAlly(int pos)
		{
			return GetMinRatioAlly(pos, false, true);
		}

		/// <summary>
		/// A random living enemy of the back row, or of the front row when the back row is gone.
		/// </summary>
		public Character GetRandomEnemyInBackRow(int pos)
		{
			List<Character> enemies = GetAlive(1 - pos / 6);
			List<Character> back = enemies.FindAll(c => c.PosID % 6 >= 3);
			if (back.Count == 0)
			{
				back = enemies;
			}
			if (back.Count == 0)
			{
				return null;
			}
			return back[m_Random.nextInt(0, back.Count)];
		}

		public bool IsAnyFrontRowAllDead(int firstPos)
		{
			for (int i = firstPos; i < firstPos + 3; i++)
			{
				if (!m_Characters[i].IsDeadOrStone())
				{
					return false;
				}
			}
			return true;
		}
	}
}
