/*
 * Models one battle participant: its buffs grouped by type, its active skills, its attributes and
 * its slot on a board where PosID / 6 gives the team. Init reads the character or enemy tables to
 * build the attributes, the AI, the active skills and the passive skills, which are added as buffs
 * the character applies to itself; the second Init does the same for a challenge setup. In battle,
 * CalculateDamage turns attacker and defender attributes plus every buff in effect into one
 * number. DamageHP then passes that number through the big shield and the holy, dark and protect
 * shields, and on into HpDelta, which may split it across a life link. BuffAttack settles survival
 * and death afterwards. Every buff query goes through GetBuffListInEffect, and every random roll
 * comes from the battle manager's shared generator, so the order of rolls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.tellaren.legend.net.protocol;
using static g.txt.TXTFactory;
using g.gui;
using g.logic;
using g.utils;
using g.formula;
namespace legend.battle.logic
{
  /// <summary>
  /// Geometry helpers derive row, column, team and neighbours from PosID alone, and Init reads
  /// PosID for the test roster and the front-row flag, so PosID must be set before Init.
  /// </summary>
  public class Character
  {
    /// <summary>
    /// Indexed as [attacker element, defender element]; Restrict casts each cell to
    /// ElementRestrictType. The static constructor fills it once, and every character shares it.
    /// </summary>
    protected static int[,] elementRestrictMatrix;

    /// <summary>
    /// A type can hold several instances; GetBuffListInEffect decides which of them act. RemoveBuff
    /// leaves the key in place even when its list becomes empty, which is why HasBuff checks Count
    /// and not only the key.
    /// </summary>
    public Dictionary<BuffType, List<Buff>> buffDicList = new Dictionary<BuffType, List<Buff>>();
    /// <summary>
    /// AddSkill appends in call order; GetSkillBySlot indexes this list by position, while each
    /// Skill also carries its own slotID.
    /// </summary>
    protected List<Skill> skillList = new List<Skill>();
    public bool passiveSkillEnabled = true;


    /// <summary>
    /// Board slot. PosID / 6 is the team, PosID % 6 &lt; 3 is the front row of that team, PosID / 3
    /// is a row of three and PosID % 3 is the column.
    /// </summary>
    public int PosID { get; set; }
    public String Name { get; set; }

    public bool IsDead { get; set; }

    public int Level { get; set; }

    public PCharacter pCharacter;

    public CharacterType cType;

    public CharacterAttribute cAttribute;

    public SkillManager skillManager;

    /// <summary>
    /// Stays -1 until it is set; enemy-table Init reads EnemyReader rows with it, so an enemy needs
    /// it set before Init.
    /// </summary>
    public int enemyID = -1;

    public IOrderAI orderAI;

    /// <summary>
    /// Holds the copied skills, the copied type and this character's saved element while
    /// isMirroring is true; GetSkillBySlot, GetSkill and GetSkillCount read it when asked for
    /// mirror skills.
    /// </summary>
    public CharacterMirroring cMirror;

    public bool isMirroring;

    public int misLeadPos = -1;

    /// <summary>
    /// DamageHP, WriteDamageStatistics and Heal add to these totals, on the attacker's object and
    /// also on the target's.
    /// </summary>
    public DamageStatistics damageStatistics = new DamageStatistics();

    public bool movedThisTurn;

    public bool passiveSkillInited;

    static Character() {
      // Seven rows and seven columns, one per element index; the last row and the last column are
      // all zero.
      elementRestrictMatrix = new int[,] { 
                                            { 0, 1, 0, 2, 0, 0, 0 }, 
                                            { 2, 0, 1, 0, 0, 0, 0 },  
                                            { 0, 2, 0, 1, 0, 0, 0 }, 
                                            { 1, 0, 2, 0, 0, 0, 0 }, 
                                            { 0, 0, 0, 0, 0, 1, 0 }, 
                                            { 0, 0, 0, 0, 1, 0, 0 },
                                            { 0, 0, 0, 0, 0, 0, 0 },
                                          };

    }
    /// <summary>
    /// Builds the character for one battle: the AI, a CharacterAttribute chosen by table type and
    /// ownership, the active skills from table slots 1 to 4, the front-row flag, and then the
    /// passive skills as buffs it applies to itself. Passives come last because AddBuff can call
    /// DoAttributeChangeByBuff, which needs cAttribute to exist already.
    /// </summary>
    public void Init(SkillManager sm, CharacterTableType charTableType, bool isAttack, bool isRep, bool isSixman = false)
    {
      // In local test mode without level text, every character is read as a Character-table entry,
      // whatever table type the caller asked for.
      if (LocalTestApp.GetInstance().localTest && !LocalTestApp.GetInstance().isLoadLevelTxt) {
        charTableType = CharacterTableType.Character;
      }
      skillManager = sm;
      IsDead = false;
      // The table row is chosen by cType and supplies the AI id, the active and passive skill ids
      // and the name.
      TXTcharacter characterTable = CharacterReader.GetInstance().GetTable((int)cType);
      // The AI table maps ai_id to an AI type for the factory; the new AI is then initialised with
      // the same id.
      orderAI = OrderAIFactory.GetInstance().CreateOrderAI(AIReader.GetInstance().GetTable(characterTable.ai_id).ai_type);
      orderAI.Init(characterTable.ai_id);
      switch (charTableType)
      {
        case CharacterTableType.Character:
          // Local test mode replaces pCharacter and Level with the test roster entry at this
          // PosID; FiendSummon keeps what the caller set.
          if (LocalTestApp.GetInstance().localTest && cType != CharacterType.FiendSummon)
          {
            pCharacter = LocalTestApp.GetInstance().testChars[PosID].pChar;
            Level = LocalTestApp.GetInstance().testChars[PosID].pChar.lv;
          }
          CharacterOwnership ownership;
          // isSixman wins over both other flags. Otherwise the attack and replay flags pick one of
          // four owners; for example isAttack false with isRep true gives ArenaRepDef.
          if (isSixman) {
            ownership = CharacterOwnership.Sixman;
          } else if (isAttack) {
            if (isRep) {
              ownership = CharacterOwnership.ArenaRepAtk;
            } else {
              ownership = CharacterOwnership.Self;
            }
          } else {
            if (isRep) {
              ownership = CharacterOwnership.ArenaRepDef;
            } else {
              ownership = CharacterOwnership.ArenaOpponent;
            }
          }
          // Outside test mode, Level and pCharacter are used exactly as the caller left them; the
          // enemy id passed here is 0.
          cAttribute = new CharacterAttribute(charTableType, (int)cType, 0, Level, PosID, pCharacter, ownership);
          break;
        case CharacterTableType.Enemy:
          // A local-test enemy takes its level from the test roster, not from the Level property.
          if (LocalTestApp.GetInstance().localTest && !LocalTestApp.GetInstance().isLoadLevelTxt)
          {
            pCharacter = LocalTestApp.GetInstance().testChars[PosID].pChar;
            cAttribute = new CharacterAttribute(charTableType, (int)cType, enemyID, LocalTestApp.GetInstance().testChars[PosID].pChar.lv, PosID, pCharacter, CharacterOwnership.Self);
          }
          else
          {
            // A fresh PCharacter whose skill levels come from the enemy skill-level formula, fed
            // with the skill's max level, the enemy's table level and the character's maxlv. An
            // empty slot gets level 1. AddSkill reads these levels further down.
            pCharacter = new PCharacter();
            TXTcharacter ctable = CharacterReader.GetInstance().GetTable((int)cType);
            if (ctable.skill_1 != 0)
            {
              pCharacter.skill1Lv = (sbyte)GFormula.runIntFormula(ConstantData.Frm_Enemy_Skill_Level, new int[] { SkillReader.GetInstance().GetTable(ctable.skill_1, 1).skill_max, EnemyReader.GetInstance().GetTable(enemyID).lv, ctable.maxlv });
            }
            else
            {
              pCharacter.skill1Lv = 1;
            }
            if (ctable.skill_2 != 0)
            {
              pCharacter.skill2Lv = (sbyte)GFormula.runIntFormula(ConstantData.Frm_Enemy_Skill_Level, new int[] { SkillReader.GetInstance().GetTable(ctable.skill_2, 1).skill_max, EnemyReader.GetInstance().GetTable(enemyID).lv, ctable.maxlv });
            }
            else
            {
              pCharacter.skill2Lv = 1;
            }
            if (ctable.skill_3 != 0)
            {
              pCharacter.skill3Lv = (sbyte)GFormula.runIntFormula(ConstantData.Frm_Enemy_Skill_Level, new int[] { SkillReader.GetInstance().GetTable(ctable.skill_3, 1).skill_max, EnemyReader.GetInstance().GetTable(enemyID).lv, ctable.maxlv });
            }
            else
            {
              pCharacter.skill3Lv = 1;
            }
            if (ctable.skill_4 != 0)
            {
              pCharacter.skill4Lv = (sbyte)GFormula.runIntFormula(ConstantData.Frm_Enemy_Skill_Level, new int[] { SkillReader.GetInstance().GetTable(ctable.skill_4, 1).skill_max, EnemyReader.GetInstance().GetTable(enemyID).lv, ctable.maxlv });
            }
            else
            {
              pCharacter.skill4Lv = 1;
            }
            // The enemy table's level only feeds the skill-level formula above; the attribute
            // itself is built from the Level property.
            cAttribute = new CharacterAttribute(charTableType, (int)cType, enemyID, Level, PosID, pCharacter, CharacterOwnership.Self);
          }
          break;
        default:
          break;

      }
      // Slots with id 0 are skipped. This must run after pCharacter's skill levels are set,
      // because AddSkill reads them per slot.
      if (characterTable.skill_1 != 0)
      {
        AddSkill((SkillID)characterTable.skill_1, 0);
      }
      if (characterTable.skill_2 != 0)
      {
        AddSkill((SkillID)characterTable.skill_2, 1);
      }
      if (characterTable.skill_3 != 0)
      {
        AddSkill((SkillID)characterTable.skill_3, 2);
      }
      if (characterTable.skill_4 != 0)
      {
        AddSkill((SkillID)characterTable.skill_4, 3);
      }
      Name = characterTable.name;
      // Example: PosID 8 gives 8 % 6 = 2, so front row; PosID 10 gives 4, so back row.
      if (PosID % 6 < 3)
      {
        cAttribute.IsAtFirstRow = true;
      }
      else
      {
        cAttribute.IsAtFirstRow = false;
      }
   
      switch (charTableType)
      {
        case CharacterTableType.Character:
          // Seven passive slots: 0 to 2 from the table, 3 from equipment, 4 to 6 from soul stones.
          int[] pskills = new int[7];
          pskills[0] = characterTable.p_skill_1;
          pskills[1] = characterTable.p_skill_2;
          pskills[2] = characterTable.p_skill_3;
          // Every pass writes slot 3, so it ends up holding the last equipment skill, or 0 when
          // there are none.
          foreach (int item in cAttribute.equipmentSkills)
          {
            pskills[3] = item;
          }
          // Soul stone skill n goes to slot n + 4, so this array has room for three of them.
          for (int index = 0, j = cAttribute.soulStoneSkills.Count; index < j; index++)
          {
            int item = cAttribute.soulStoneSkills[index];
            int arrIndex = index + 4;
            pskills[arrIndex] = item;
          }
          // Slot 0 and slot 3 always apply. Slots 1 and 2 apply only when pCharacter.plus reaches
          // the formula's unlock value for that slot. Example: plus 3, second unlock 2, third
          // unlock 5 gives passives from slots 0, 1 and 3.
          for (int i = 0; i < 4; i++)
          {
            if (pskills[i] != 0)
            {
              if (i == 0 || (i == 1 && pCharacter.plus >= (sbyte)GFormula.runFormula("second_p_skill_unlock_plus_lv")) || (i == 2 && pCharacter.plus >= (sbyte)GFormula.runFormula("third_p_skill_unlock_plus_lv")) || i >= 3)
              {
                // Creator and receiver are both this character, so the passive counts as a buff it
                // cast on itself.
                Buff b = skillManager.CreatePassiveSkill(pskills[i]);
                b.buffCreator = this;
                b.buffReceiver = this;
                AddBuff(b);
              }
            }
          }
          // Soul stone passives use their own factory call and have no plus-level gate.
          for (int i = 4; i < 7; i++)
          {
            if (pskills[i] != 0)
            {
              Buff b = skillManager.CreateSoulStonePassiveSkill(pskills[i]);
              b.buffCreator = this;
              b.buffReceiver = this;
              AddBuff(b);
            }
          }
          break;
        case CharacterTableType.Enemy:
          // Enemy passives are a semicolon-separated list of ids; "101;0;205" adds 101 and 205 and
          // skips the 0. Int32.Parse throws FormatException on a piece that is not a number, such
          // as the empty piece in "12;;5".
          TXTenemy etable = EnemyReader.GetInstance().GetTable(enemyID);
          if (etable.pskill != String.Empty)
          {
            string[] pskillsStr = etable.pskill.Split(';');
            int[] pskillsInt = new int[pskillsStr.Length];
            for (int i = 0; i < pskillsInt.Length; i++)
            {
              pskillsInt[i] = Int32.Parse(pskillsStr[i]);
            }
            for (int i = 0; i < pskillsInt.Length; i++)
            {
              if (pskillsInt[i] != 0)
              {
                Buff b = skillManager.CreatePassiveSkill(pskillsInt[i]);
                b.buffCreator = this;
                b.buffReceiver = this;
                AddBuff(b);
              }
            }
          }
          break;
        default:
          break;
      }

    }

    /// <summary>
    /// Challenge setup. pCharacter must already be set, because this reads its characterId and plus
    /// and writes its skill levels. Every filled active slot gets its skill's max level, and only
    /// the three table passives are added; equipment and soul stone passives are not.
    /// </summary>
    public void Init(SkillManager sm, CharacterTableType charTableType, int randomValue, int standardBattlePoint)
    {

      skillManager = sm;
      IsDead = false;
      TXTcharacter characterTable = CharacterReader.GetInstance().GetTable((int)cType);
      orderAI = OrderAIFactory.GetInstance().CreateOrderAI(AIReader.GetInstance().GetTable(characterTable.ai_id).ai_type);

      orderAI.Init(characterTable.ai_id);

      if (characterTable.skill_1 != 0)
      {
        // The level comes from the skill table row at level 1 and is stored as sbyte, which
        // AddSkill later reads by slot.
        pCharacter.skill1Lv = (sbyte)SkillReader.GetInstance().GetTable(characterTable.skill_1, 1).skill_max;
      }
      else
      {
        pCharacter.skill1Lv = 1;
      }
      if (characterTable.skill_2 != 0)
      {
        pCharacter.skill2Lv = (sbyte)SkillReader.GetInstance().GetTable(characterTable.skill_2, 1).skill_max;
      }
      else
      {
        pCharacter.skill2Lv = 1;
      }
      if (characterTable.skill_3 != 0)
      {
        pCharacter.skill3Lv = (sbyte)SkillReader.GetInstance().GetTable(characterTable.skill_3, 1).skill_max;
      }
      else
      {
        pCharacter.skill3Lv = 1;
      }
      if (characterTable.skill_4 != 0)
      {
        pCharacter.skill4Lv = (sbyte)SkillReader.GetInstance().GetTable(characterTable.skill_4, 1).skill_max;
      }
      else
      {
        pCharacter.skill4Lv = 1;
      }
      // The attribute is built as Challenge from characterId, randomValue and standardBattlePoint.
      cAttribute = new CharacterAttribute(pCharacter.characterId, randomValue, standardBattlePoint, CharacterTableType.Challenge, PosID, pCharacter);

      if (characterTable.skill_1 != 0)
      {
        AddSkill((SkillID)characterTable.skill_1, 0);
      }
      if (characterTable.skill_2 != 0)
      {
        AddSkill((SkillID)characterTable.skill_2, 1);
      }
      if (characterTable.skill_3 != 0)
      {
        AddSkill((SkillID)characterTable.skill_3, 2);
      }
      if (characterTable.skill_4 != 0)
      {
        AddSkill((SkillID)characterTable.skill_4, 3);
      }
      Name = characterTable.name;
      if (PosID % 6 < 3)
      {
        cAttribute.IsAtFirstRow = true;
      }
      else
      {
        cAttribute.IsAtFirstRow = false;
      }
      int[] pskills = new int[3];
      pskills[0] = characterTable.p_skill_1;
      pskills[1] = characterTable.p_skill_2;
      pskills[2] = characterTable.p_skill_3;
      // Uses the same plus-level unlock gate for slots 1 and 2 as the first Init.
      for (int i = 0; i < 3; i++)
      {
        if (pskills[i] != 0)
        {
          if (i == 0 || (i == 1 && pCharacter.plus >= (sbyte)GFormula.runFormula("second_p_skill_unlock_plus_lv")) || (i == 2 && pCharacter.plus >= (sbyte)GFormula.runFormula("third_p_skill_unlock_plus_lv")) || i >= 3)
          {
            Buff b = skillManager.CreatePassiveSkill(pskills[i]);
            b.buffCreator = this;
            b.buffReceiver = this;
            AddBuff(b);
          }
        }
      }
    }

    /// <summary>
    /// Plain sum of strength, defence, intelligence, resistance and speed as they currently stand,
    /// buffs included.
    /// </summary>
    public int GetCompositeAttributeValue() {
      return cAttribute.value[CharAttrType.Strength]
             + cAttribute.value[CharAttrType.Defence]
             + cAttribute.value[CharAttrType.Intelligent]
             + cAttribute.value[CharAttrType.Resistence]
             + cAttribute.value[CharAttrType.Speed];
    }

    /// <summary>
    /// StronCantSelect returns false, so the result equals IsDead.
    /// </summary>
    public bool IsDeadOrStone()
    {
      return IsDead || StronCantSelect();
    }

    /// <summary>
    /// Returns null for a missing key or an empty list. Otherwise it returns the first buff in
    /// effect: the strongest instance for a non-overlay type, or the first one added for an overlay
    /// type.
    /// </summary>
    public Buff GetBuff(BuffType bType)
    {
      if (buffDicList.ContainsKey(bType))
      {
        List<Buff> list = GetBuffListInEffect(buffDicList[bType]);
        if ( list.Count > 0 ) {
          return GetBuffListInEffect(buffDicList[bType])[0];
        }
        return null;
      }
      return null;
    }

    /// <summary>
    /// Copies the type, the element and the skills of the character at posID. If that character is
    /// itself mirroring, its mirror is copied instead, so a chain of mirrors resolves to the same
    /// copy. Skills are rebuilt with the same id, level and slot. This character's own cType and
    /// skillList are left unchanged.
    /// </summary>
    public void TransformToCharacterMirror(int posID)
    {
      Character obj = skillManager.GetBattleManager().GetCharacter(posID);
      cMirror = new CharacterMirroring();
      if (obj.isMirroring && obj.cMirror != null)
      {
        cMirror.cType = obj.cMirror.cType;
        // The current element is saved before it is overwritten, so TransformBackToSelf can
        // restore it.
        cMirror.origElementType = cAttribute.Element;
        cAttribute.Element = obj.cAttribute.Element;
        foreach (Skill origSkill in obj.cMirror.skillList)
        {
          Skill skill = skillManager.CreateSkill(origSkill.sID, origSkill.lv);
          skill.slotID = origSkill.slotID;
          cMirror.skillList.Add(skill);
        }
        isMirroring = true;
        return;
      }
      cMirror.cType = obj.cType;
      cMirror.origElementType = cAttribute.Element;
      cAttribute.Element = obj.cAttribute.Element;
      foreach (Skill origSkill2 in obj.skillList)
      {
        Skill skill2 = skillManager.CreateSkill(origSkill2.sID, origSkill2.lv);
        skill2.slotID = origSkill2.slotID;
        cMirror.skillList.Add(skill2);
      }
      isMirroring = true;
    }

    /// <summary>
    /// Restores only the element and the flag; cMirror keeps its copy. A prior
    /// TransformToCharacterMirror is required, because cMirror is read here.
    /// </summary>
    public void TransformBackToSelf()
    {
      cAttribute.Element = cMirror.origElementType;
      isMirroring = false;
    }

    /// <summary>
    /// Goes through Heal, so RecoveryFactor scaling and any life link apply. Returns 0 when
    /// HPRecovery is zero or negative.
    /// </summary>
    public int DoRecoveryHP(Turn turn)
    {
      int healed = 0;
      if (cAttribute.value[CharAttrType.HPRecovery] > 0)
      {
        healed = Heal(this, cAttribute.value[CharAttrType.HPRecovery], null, null, turn, 0);
      }
      return healed;
    }

    /// <summary>
    /// The buff adds buffRangeValue for each of six opponent slots that holds no living character.
    /// Example: two living opponents and buffRangeValue 5 give +20. RecoverMP then caps the total
    /// at MaxMP.
    /// </summary>
    public void DoRecoveryMP()
    {
      int mpRecovery = cAttribute.value[CharAttrType.MPRecovery];
      Buff b = GetBuff(BuffType.MPRecoverUpWhenEnemiesFewer);
      if (b != null) {
        List<Character> allCList = skillManager.GetBattleManager().GetCharacterList();
        int count = 0;
        foreach (Character c in allCList) {
          if (!c.IsDead && !c.IsSameTeam(this)) {
            count++;
          }
        }
        mpRecovery += (6 - count) * b.buffRangeValue;
      }
      if ( mpRecovery > 0 ) {
        RecoverMP(mpRecovery);
      }
    }

    /// <summary>
    /// Looks only at the first buff in effect of each type. A no-action buff other than Chaos or
    /// Taunt returns at once. Chaos or Taunt is kept only when nothing was found yet, so whichever
    /// of the two comes first in dictionary order wins. Returns None when neither kind is found.
    /// </summary>
    public BuffType ReCalcuateIsOrderable()
    {
      BuffType result = BuffType.None;
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        if (buffsInEffect.Count > 0)
        {
          Buff buff = buffsInEffect[0];
          if (Buff.IsNoActionBuffButIsNotChaosNotTaunt(buff.buffType))
          {
            result = buff.buffType;
            break;
          }
          if (buff.buffType == BuffType.Chaos && result == BuffType.None)
          {
            result = buff.buffType;
          }
          if (buff.buffType == BuffType.Taunt && result == BuffType.None)
          {
            result = buff.buffType;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Overlay is judged from the first element. A single buff, or an overlay type, returns the
    /// very list passed in, not a copy. A non-overlay type returns the one instance with the
    /// highest compare value, and on a tie the earliest one; for example, values [3,5,5] pick index
    /// 1. An empty list gives an empty result.
    /// </summary>
    public List<Buff> GetBuffListInEffect(List<Buff> buffList)
    {
      List<Buff> result = new List<Buff>();
      if (buffList.Count > 0)
      {
        bool isOverlay = buffList[0].IsBuffTypeOverlay();
        if (buffList.Count == 1)
        {
          result = buffList;
        }
        else if (!isOverlay)
        {
          int maxLevelIndex = 0;
          int maxLevel = buffList[0].GetBuffTableCompareValue();
          for (int i = 1; i < buffList.Count; i++)
          {
            int curLv = buffList[i].GetBuffTableCompareValue();
            if (curLv > maxLevel)
            {
              maxLevel = curLv;
              maxLevelIndex = i;
            }
          }
          result.Add(buffList[maxLevelIndex]);
        }
        else
        {
          result = buffList;
        }
      }
      return result;
    }

    /// <summary>
    /// Relies on Fatguy1 to Fatguy6 being consecutive in the enum.
    /// </summary>
    public bool IsFatGuy()
    {
      if ((cType >= CharacterType.Fatguy1 && cType <= CharacterType.Fatguy6) || cType == CharacterType.Gold4 || cType == CharacterType.Experience4)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Clears the previous changes and reapplies every attribute buff in effect, walking each list
    /// from its end, and then the sign data that other characters' buffs left on this one. A dead
    /// character returns early and keeps its last values. The keys are copied first so the
    /// dictionary can change while buffs apply.
    /// </summary>
    public void DoAttributeChangeByBuff()
    {
      if (IsDead) {
        return;
      }
      cAttribute.ClearChange();
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        if (buffsInEffect.Count > 0)
        {
          for (int i = buffsInEffect.Count - 1; i >= 0; i--)
          {
            Buff buff = buffsInEffect[i];
            if (buff.isAttributeBuff)
            {
              buff.DoAttribute();
            }
          }
        }
      }
      foreach (Dictionary<int, BuffSignData> bSignData in cAttribute.buffSignDataHash.Values)
      {
        foreach (BuffSignData bsd in bSignData.Values)
        {
          bsd.sourceBuff.DoBuffSignDataAttributeForAlly(this, bsd);
        }
      }
    }

    /// <summary>
    /// There is no duplicate check, so adding the same buff twice stores it twice. Attribute buffs
    /// trigger a full recompute. skillManager must be set, because logging reads the battle
    /// manager.
    /// </summary>
    public void AddBuff(Buff buff)
    {
      if (!buffDicList.ContainsKey(buff.buffType))
      {
        buffDicList.Add(buff.buffType, new List<Buff>());
      }
      buffDicList[buff.buffType].Add(buff);
      if (buff.isAttributeBuff)
      {
        DoAttributeChangeByBuff();
      }
      BattleManager batt = skillManager.GetBattleManager();
      // Appends one line to the battle log with the position, the localized name and the localized
      // buff tip.
      batt.battleLog = batt.battleLog + "位于" + PosID + "的" + LocalizationManager.GetInstance().GetString(Name) + "获得buff" + LocalizationManager.GetInstance().GetString(buff.buffTip) + Environment.NewLine;
    }

    /// <summary>
    /// Order matters here. The buff's own removal hook runs while the buff is still listed. Then it
    /// leaves the list, attributes are recomputed, an AttackUpWhenAbnormalsGone holder is notified
    /// when an abnormal buff goes, the change is recorded, and the next strongest non-overlay
    /// instance is switched on.
    /// </summary>
    public void RemoveBuff(Buff buff, ActionResult ar, CharacterResult cr, Turn turn)
    {
      buff.DoWhenRemoved(cr, ar, turn);
      buffDicList[buff.buffType].Remove(buff);
      if (buff.isAttributeBuff)
      {
        DoAttributeChangeByBuff();
      }
      if (buff.isAbnormalBuff())
      {
        Buff b = GetBuff(BuffType.AttackUpWhenAbnormalsGone);
        if (b != null)
        {
          b.DoWhenAbnormalsGone(cr, ar, turn);
        }
      }
      // Records a fresh copy of the buff, so later changes to the removed instance do not alter
      // what was recorded.
      BuffChangeAfterAction changeA = new BuffChangeAfterAction();
      changeA.changeType = BuffChangeType.Remove;
      changeA.buff = BuffFactory.GetInstance().CreateBuff(buff.buffType);
      changeA.buff.CopyBuffDataFrom(buff);
			// 战斗逻辑
      if (ar != null)
      {
        // Inside an action, the record goes to the before-action or after-action list according to
        // the buff's presentTimeType. Outside an action it goes to the turn, split by battle-end
        // removal. With neither ar nor turn, nothing is recorded.
        if (buff.presentTimeType == BuffTimeType.BeforeAction)
        {
          ar.buffChangeListBeforeAction.Add(changeA);
        }
        else
        {
          ar.buffChangeList.Add(changeA);
        }
      }
      else if (turn != null)
      {
        if (buff.isBattleEndsRemove)
        {
          turn.buffRemoveListWhenBattleEnds.Add(changeA);
        }
        else
        {
          turn.buffChangeList.Add(changeA);
        }
      }
		// 战斗逻辑
      if (!buff.isBattleEndsRemove)
      {
        // For a non-overlay type, the strongest remaining instance becomes active once and fires
        // its add action, with AfterAction timing when there is no turn and BeforeAction
        // otherwise. Instances already in effect are not fired again.
        List<Buff> list = buffDicList[buff.buffType];
        TXTbuff_type buffTypeTable = BuffTypeReader.GetInstance().GetTable((int)buff.buffType);
        if (buffTypeTable.overlay == 0 && list.Count > 0)
        {
          Buff buff2 = GetBuffListInEffect(list)[0];
          foreach (Buff item in list)
          {
            if (item == buff2 && !item.inEffect)
            {
              item.inEffect = true;
              BuffFactory.GetInstance().CreatedBuffAddAction(item, ar, cr, turn, (turn == null) ? BuffTimeType.AfterAction : BuffTimeType.BeforeAction, this, this);
            }
          }
        }
      }
      BattleManager batt = skillManager.GetBattleManager();
      batt.battleLog = batt.battleLog + "位于" + PosID + "的" + LocalizationManager.GetInstance().GetString(Name) + "移除buff" + LocalizationManager.GetInstance().GetString(buff.buffTip) + Environment.NewLine;
    }

    public bool StronCantSelect()
    {
      return false;
    }

    /// <summary>
    /// True when any instance is stored, which matches GetBuff returning non-null, because a
    /// non-empty list always yields at least one buff in effect.
    /// </summary>
    public bool HasBuff(BuffType bType)
    {
      if (buffDicList.ContainsKey(bType))
      {
        if (buffDicList[bType].Count > 0)
        {
          return true;
        }
        return false;
      }
      return false;
    }

    public bool HasCanNotMoveBuff() {
      if ( HasBuff(BuffType.Dizzy)
           || HasBuff(BuffType.Stone)
           || HasBuff(BuffType.Freeze)
           || HasBuff(BuffType.Sleep)
           || HasBuff(BuffType.SleepNightmare) ) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Rows here are triples across the whole board. Example: PosID 7 gives row 2 and checks slots
    /// 6 and 8. Each slot in the row is expected to hold a character, because IsDead is read on it
    /// directly.
    /// </summary>
    public Buff GetTheSameRowAllyBuff(BuffType buffType)
    {
      int row = PosID / 3;
      for (int i = 0; i < 3; i++)
      {
        int posID = row * 3 + i;
        if (posID != PosID)
        {
          Character c = skillManager.GetBattleManager().GetCharacter(posID);
          if (!c.IsDead)
          {
            Buff b = c.GetBuff(buffType);
            if (b != null)
            {
              return b;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Checks only the first buff in effect of each type.
    /// </summary>
    public bool HasAbnormalBuff()
    {
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        Buff buff = null;
        if (buffsInEffect.Count > 0)
        {
          buff = buffsInEffect[0];
        }
        if (buff != null)
        {
          if (buff.isAbnormalBuff())
          {
            return true;
          }
        }
      }
      return false;
    }

    public bool HasDebuff()
    {
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        Buff buff = null;
        if (buffsInEffect.Count > 0)
        {
          buff = buffsInEffect[0];
        }
        if (buff != null)
        {
          if (buff.isDebuff())
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Counts types, not instances: three stacked instances of one debuff type count once.
    /// </summary>
    public int GetCountOfDebuffAndAbnormalBuff()
    {
      int result = 0;
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        Buff buff = null;
        if (buffsInEffect.Count > 0)
        {
          buff = buffsInEffect[0];
        }
        if (buff != null)
        {
          if (buff.isDebuff() || buff.isAbnormalBuff())
          {
            result++;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Checks the other five slots of this team in position order and returns the first buff found
    /// on a living ally. Example: PosID 9 gives squad 1 and checks 6 to 11 except 9.
    /// </summary>
    public Buff GetAllyBuff(BuffType buffType)
    {
      int squad = PosID / 6;
      for (int i = 0; i < 6; i++)
      {
        int posID = squad * 6 + i;
        if (posID != PosID)
        {
          Character c = skillManager.GetBattleManager().GetCharacter(posID);
          if (!c.IsDead)
          {
            Buff b = c.GetBuff(buffType);
            if (b != null)
            {
              return b;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Left is checked before right. The neighbour helpers already return null for dead characters
    /// and across row edges.
    /// </summary>
    public Buff GetNeighborsBuff(BuffType buffType)
    {
      Character original = GetCharacterOnTheLeft();
      Character character = GetCharacterOnTheRight();
      Buff result = null;
      if (original != null)
      {
        result = original.GetBuff(buffType);
        if (result != null)
        {
          return result;
        }
      }
      if (character != null)
      {
        result = character.GetBuff(buffType);
        if (result != null)
        {
          return result;
        }
      }
      return result;
    }

    /// <summary>
    /// Two passes over this team: first guards aimed at a specific ally (GuardAlly), then general
    /// Guard buffs. Slots already in this action's guard list are skipped, and a guard must be
    /// alive and free of any can't-move buff.
    /// </summary>
    public Buff GetGuardBuffWhoIsQualified(ActionResult ar)
    {
      if (ar.guardOrGuardedThisAction.Contains(PosID))
      { // 当前位置的被动不会出发
        return null;
      }
      int squad = PosID / 6;

      // 优先启动 概率守护 
      for (int i = 0; i < 6; i++)
      {
        int pos = squad * 6 + i;
        if (ar.guardOrGuardedThisAction.Contains(pos))
        { // 队列中存在当前攻击 不再参加主动防御
          continue;
        }
        if (pos != PosID)
        {
          Character c = skillManager.GetBattleManager().GetCharacter(pos);
          if (!c.IsDead && !c.HasCanNotMoveBuff() )
          {
            P1020Guard b = c.GetBuff(BuffType.GuardAlly) as P1020Guard;
            if (b != null)
            {
              // A GuardAlly buff only protects its own skillTarget.
              if (b.skillTarget != this)
              {
                continue;
              }
              // beatenTimes rises on every check where this character is the target, whether or
              // not the roll succeeds. Example with buffRangeValue 3: the third check ends the
              // guard's duration and removes BeGuarded but can still guard; the fourth is skipped.
              b.beatenTimes++;
              if (b.beatenTimes > b.buffRangeValue)
              {
                continue;
              }
              if (b.beatenTimes >= b.buffRangeValue)
              {
                b.duration = 0;
                Buff beGuarded = GetBuff(BuffType.BeGuarded);
                if (beGuarded != null)
                {
                  beGuarded.duration = 0;
                  RemoveBuff(beGuarded, ar, null, null);
                }
              }
              // The 0 to 99 roll is drawn before triggerAR is compared, so a roll is used up even
              // when the outcome is already fixed. Within the same action, only the position
              // guarded last is guarded again, without a roll. Otherwise rate is a percentage:
              // rate 30 succeeds on rolls 0 to 29.
              int roll = skillManager.GetBattleManager().GetRandomG().nextInt(0, 100);
              if (b.triggerAR != ar)
              {
                if (roll < b.rate)
                {
                  return b;
                }
              }
              else if (PosID == b.lastGuardPos)
              {
                return b;
              }
            }
          }
        }
      }

      // The same test for general guards, without any hit count.
      for (int i = 0; i < 6; i++)
      {
        int pos = squad * 6 + i;
        if (ar.guardOrGuardedThisAction.Contains(pos))
        {
          continue;
        }
        if (pos != PosID)
        {
          Character c = skillManager.GetBattleManager().GetCharacter(pos);
          if (!c.IsDead && !c.HasCanNotMoveBuff() )
          {
            P1020Guard a = c.GetBuff(BuffType.Guard) as P1020Guard;
            if (a != null)
            {
              int roll = skillManager.GetBattleManager().GetRandomG().nextInt(0, 100);
              if (a.triggerAR != ar)
              {
                if (roll < a.rate)
                {
                  return a;
                }
              }
              else if (PosID == a.lastGuardPos)
              {
                return a;
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Negative damage becomes 0. The returned value is this clamped damage before shields, not the
    /// HP actually lost. Death is settled afterwards by the three-argument overload.
    /// </summary>
    public int BuffAttack(Character c, int damage, ActionResult ar, CharacterResult cr, Turn turn, AttributeType attributeType, BuffType buffType = BuffType.None)
    {
      if (damage < 0)
      {
        damage = 0;
      }
      DamageHP(c, damage, ar, cr, turn, attributeType, buffType);
      BuffAttack(c, ar, turn);
      return damage;
    }

    public int BuffAttack(Character c, int damage, ActionResult ar, Turn turn, AttributeType attributeType, BuffType buffType = BuffType.None)
    {
      if (damage < 0)
      {
        damage = 0;
      }
      DamageHP(c, damage, ar, null, turn, attributeType, buffType);
      BuffAttack(c, ar, turn);
      return damage;
    }

    /// <summary>
    /// Settles a target at or below 0 HP in a fixed order: a chance to stay at 1 HP, then a
    /// one-time full recovery from an ally's buff, and finally HP is set to 0 and IsDead to true.
    /// IsDead is not checked first.
    /// </summary>
    public void BuffAttack(Character c, ActionResult ar, Turn turn)
    {
      if (c.cAttribute.HP <= 0)
      {
        Buff b = c.GetBuff(BuffType.LuckyOnePointHpLeftWhenDying);
        if (b != null)
        {
          // rate is a percentage against a roll of 0 to 99; a roll is drawn only when the target
          // holds the buff.
          int rand = skillManager.GetBattleManager().GetRandomG().nextInt(0, 100);
          if (rand < b.rate)
          {
            c.cAttribute.HP = 1;
          }
        }
      }
      if (c.cAttribute.HP <= 0)
      {
        // GetAllyBuff skips the target itself, so only another ally's buff can save it. The record
        // is indexed by slot within the team (PosID % 6); a positive entry is used once and reset
        // to 0.
        Buff b = c.GetAllyBuff(BuffType.HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead);
        if (b != null)
        {
          int[] record = (b as P1193HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead).alliesRecoverRecord;
          if (record[c.PosID % 6] > 0)
          {
            c.cAttribute.HP = c.cAttribute.value[CharAttrType.MaxHP];
            record[c.PosID % 6] = 0;
            DoBuffResult r = b.CreateDoBuffResult(c, c, 0, null, false);
            // Inside an action the result goes after the hit; otherwise it goes to the turn start,
            // which then needs a non-null turn.
            if (ar != null)
            {
              ar.buffResultAfterHitList.Add(r);
            }
            else
            {
              turn.AddBuffResultAtStart(r);
            }
            // Passive-generated buff 1 is applied to the recovered ally with WhenTurnStart timing
            // outside an action and AfterAction timing inside one.
            Buff fullHpB = b.CreatePassiveGeneratedBuff(1);
            fullHpB.buffCreator = b.buffCreator;
            fullHpB.buffReceiver = c;
            BuffFactory.GetInstance().AddBuffTo(fullHpB.buffCreator, fullHpB.buffReceiver, fullHpB, null, ar, turn, ar == null ? BuffTimeType.WhenTurnStart : BuffTimeType.AfterAction);
            b.CreateAndSendSimpleDoBuffResult(ar, turn, null);
          }
        }
      }
      if (c.cAttribute.HP <= 0)
      {
        c.cAttribute.HP = 0;
        c.IsDead = true;
      }
    }

    /// <summary>
    /// Damage over time uses slot 0's attribute, range "S" and accuracy 100, with isDotDamage set,
    /// so it always hits and skips element restriction and range reduction. turn must be non-null,
    /// because its turnID is read. The result reaches DamageHP with no CharacterResult.
    /// </summary>
    public int DotAttack(Character c, int damage, ActionResult ar, CharacterResult cr, Turn turn)
    {
	// 战斗逻辑
      Skill skill = GetSkillBySlot(0, isMirroring);
      int res = CalculateDamage(c, damage, 0, skill.skillTable.attrribute, "S", 100, turn.turnID, true, ar, cr, null, true, false);
      BuffAttack(c, res, ar, turn, (AttributeType)skill.skillTable.attrribute);
      return res;
    }

    /// <summary>
    /// Returns the MP actually removed. Example: MP 30 with used 50 leaves 0 and returns 30.
    /// </summary>
    public int ConsumeMP(int used)
    {
      int result = cAttribute.MP;
      cAttribute.MP -= used;
      if (cAttribute.MP < 0)
      {
        cAttribute.MP = 0;
      }
      return result - cAttribute.MP;
    }

    /// <summary>
    /// Returns the MP actually gained after the MaxMP cap. Example: MaxMP 100, MP 90, added 25
    /// leaves 100 and returns 10.
    /// </summary>
    public int RecoverMP(int added)
    {
      int result = cAttribute.MP;
      cAttribute.MP += added;
      if (cAttribute.MP > cAttribute.value[CharAttrType.MaxMP])
      {
        cAttribute.MP = cAttribute.value[CharAttrType.MaxMP];
      }
      return cAttribute.MP - result;
    }

    /// <summary>
    /// This character gains only what the receiver really lost, and the MaxMP cap can waste part of
    /// it. Example: the receiver has 20 MP, amount 50, own MP 95 of 100: the receiver loses 20 and
    /// this character gains 5.
    /// </summary>
    public int DrainMPFrom(Character receiver, int amount)
    {
      int result = receiver.ConsumeMP(amount);
      return RecoverMP(result);
    }

    public bool IsInFrontRow()
    {
      // Same test as PosID % 6 < 3.
      if (PosID % 6 / 3 == 0)
      {
        return true;
      }
      return false;
    }

    public bool IsInTheMiddle() {
      // Column 1 of any row of three.
      if ( PosID % 3 == 1 ) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only a front-row character has a slot behind it (PosID + 3). The result is whatever
    /// GetCharacter returns, dead or not.
    /// </summary>
    public Character GetCharacterBehind()
    {
      Character result = null;
      if (IsInFrontRow())
      {
        result = skillManager.GetBattleManager().GetCharacter(PosID + 3);
      }
      return result;
    }

    /// <summary>
    /// Only a back-row character has a slot in front of it (PosID - 3); dead characters are not
    /// filtered out.
    /// </summary>
    public Character GetCharacterInFrontOf()
    {
      Character result = null;
      if (!IsInFrontRow())
      {
        result = skillManager.GetBattleManager().GetCharacter(PosID - 3);
      }
      return result;
    }

    public Character GetCharacterOnTheLeft()
    {
      int posId = PosID - 1;
      // The row check stops wrapping. Example: PosID 3 minus 1 gives 2, which is in row 0 rather
      // than row 1, so the result is null.
      if (posId < 0 || posId / 3 != PosID / 3)
      {
        return null;
      }
      Character c = skillManager.GetBattleManager().GetCharacter(posId);
      if (c == null)
      {
        return null;
      }
      if (c.IsDead)
      {
        return null;
      }
      return c;
    }

    public Character GetCharacterOnTheRight()
    {
      int posId = PosID + 1;
      // 11 is the highest slot these checks allow; the row check stops wrapping from slot 2 to 3,
      // 5 to 6, and so on.
      if (posId > 11 || posId / 3 != PosID / 3)
      {
        return null;
      }
      Character c = skillManager.GetBattleManager().GetCharacter(posId);
      if (c == null)
      {
        return null;
      }
      if (c.IsDead)
      {
        return null;
      }
      return c;
    }

    /// <summary>
    /// Picks among living teammates other than itself. A random number is drawn only when at least
    /// one candidate exists; otherwise the result is null.
    /// </summary>
    public Character GetAllyCharacterRandom()
    {
      List<Character> list = skillManager.GetBattleManager().GetCharacterList();
      List<Character> candidateList = new List<Character>();
      foreach (Character c in list)
      {
        if (c.PosID != PosID && !c.IsDead && c.IsSameTeam(this) )
        {
          candidateList.Add(c);
        }
      }
      if (candidateList.Count > 0)
      {
        int randIndex = skillManager.GetBattleManager().GetRandomG().nextInt(0, candidateList.Count);
        return candidateList[randIndex];
      }
      return null;
    }

    /// <summary>
    /// Estimates damage with no hit roll, no crit and no buffs: the crit flag, crit damage and
    /// damageAdded are all 0, and only the element restriction factor is applied. Both sides'
    /// aaData is replaced as a side effect.
    /// </summary>
    public int GetSimulateDamage(Character target, Skill skill)
    {
      cAttribute.aaData = new AttackAttributeStruct();
      target.cAttribute.aaData = new AttackAttributeStruct();
      cAttribute.aaData.attack = (fix64)(cAttribute.value[CharAttrType.Strength] + cAttribute.value[CharAttrType.StrengthPlus]);
      cAttribute.aaData.defence = (fix64)cAttribute.value[CharAttrType.Defence];
      cAttribute.aaData.inte = (fix64)cAttribute.value[CharAttrType.Intelligent];
      cAttribute.aaData.resistance = (fix64)cAttribute.value[CharAttrType.Resistence];
      target.cAttribute.aaData.attack = (fix64)target.cAttribute.value[CharAttrType.Strength];
      target.cAttribute.aaData.defence = (fix64)target.cAttribute.value[CharAttrType.Defence];
      target.cAttribute.aaData.inte = (fix64)target.cAttribute.value[CharAttrType.Intelligent];
      target.cAttribute.aaData.resistance = (fix64)target.cAttribute.value[CharAttrType.Resistence];
      int baseDmage = CalculateBaseDamage(target.cAttribute, skill.skillTable.attrribute, null);
      int damage = GFormula.runIntFormula(ConstantData.Frm_Skill_Damage, new int[] { 0, skill.skillTable.damage, 0, baseDmage });
      fix64 elementRestrictFactor = GetElementRestrictFactor(cAttribute.Element, target.cAttribute.Element, cAttribute);
      damage = (int)((fix64)damage * elementRestrictFactor);
      return damage;
    }

    /// <summary>
    /// Attribute 2 or 6 uses intelligence against resistance with resistance penetration; every
    /// other value uses attack against defence with defence penetration. The attack formula sees
    /// the raw defence. Defence is then penetrated and recalculated against the new attack, and the
    /// base comes from both. aaData must already be filled on both sides.
    /// </summary>
    public int CalculateBaseDamage(CharacterAttribute defAttribute, int attribute, CharacterResult cr)
    {
      int attack = (int)cAttribute.aaData.attack;
      int defence = (int)defAttribute.aaData.defence;
      int atkDefPenetrate = cAttribute.value[CharAttrType.DefencePenetrate];
      if (attribute == 2 || attribute == 6)
      {
        attack = (int)cAttribute.aaData.inte;
        defence = (int)defAttribute.aaData.resistance;
        atkDefPenetrate = cAttribute.value[CharAttrType.ResistencePenerate];
        if (cr != null)
        {
          cr.debugInfo.damageType = 2;
        }
      }
      else if (cr != null)
      {
        cr.debugInfo.damageType = 1;
      }
      if (cr != null)
      {
        cr.debugInfo.Penetrate = atkDefPenetrate;
      }
      attack = GFormula.runIntFormula(ConstantData.Frm_Attacker_Calculated_Attack, new int[] { attack, defence });
      if (cr != null)
      {
        cr.debugInfo.Attack = attack;
        cr.debugInfo.Defence = defence;
      }
      defence = GFormula.runIntFormula(ConstantData.Frm_Defender_Defence_Penetrated, new int[] { defence, atkDefPenetrate });
      defence = GFormula.runIntFormula(ConstantData.Frm_Defender_Calculated_Defence, new int[] { defence, attack });
      if (cr != null)
      {
        cr.debugInfo.PeneratedDefence = defence;
      }
      int baseDmage = GFormula.runIntFormula(ConstantData.Frm_Base_Damage, new int[] { attack, defence });
      return baseDmage;
    }

    /// <summary>
    /// The restriction type gives 1.3, 0.7 or 1. It is then scaled down by the attacker's own
    /// reduce value for its element, as a percentage. Example: restricter with FireReduceBuff 20
    /// gives 1.3 × 0.8 = 1.04. The elements not listed in the switch get no reduction.
    /// </summary>
    protected fix64 GetElementRestrictFactor(CharacterElement e1, CharacterElement e2, CharacterAttribute cAttribute)
    {
      ElementRestrictType restrictType = Restrict(e1, e2);
      fix64 factor = (fix64)1f;
      if (restrictType == ElementRestrictType.Restricter)
      {
        factor = (fix64)1.3f;
      }
      else if (restrictType == ElementRestrictType.BeRestricted)
      {
        factor = (fix64)0.7f;
      }
      else
      {
        factor = (fix64)1f;
      }
      switch (e1)
      {
        case CharacterElement.FIRE:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.FireReduceBuff] / (fix64)100f;
          break;
        case CharacterElement.WATER:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.WaterReduceBuff] / (fix64)100f;
          break;
        case CharacterElement.EARTH:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.EarthReduceBuff] / (fix64)100f;
          break;
        case CharacterElement.AIR:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.WindReduceBuff] / (fix64)100f;
          break;
        case CharacterElement.LIGHT:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.LightReduceBuff] / (fix64)100f;
          break;
        case CharacterElement.DARKNESS:
          factor *= (fix64)1f - (fix64)cAttribute.value[CharAttrType.DarkReduceBuff] / (fix64)100f;
          break;
      }
      return factor;
    }

    /// <summary>
    /// The formula result is in thousandths, so 1000 means a factor of 1. Attributes that are
    /// neither physical nor magic keep 1.
    /// </summary>
    protected fix64 GetPenetrationFactor(CharacterAttribute attackerAttr, CharacterAttribute defenderAttr)
    {
      fix64 factor = (fix64)1f;
      if (attackerAttr.aaData.attribute == AttributeType.Physical || attackerAttr.aaData.attribute == AttributeType.PhysicalAdd)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Def_Penetration, new int[] { attackerAttr.value[CharAttrType.DefencePenetrate], (int)attackerAttr.aaData.attack, (int)defenderAttr.aaData.defence }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.attribute == AttributeType.Magic || attackerAttr.aaData.attribute == AttributeType.MagicAdd)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Res_Penetration, new int[] { attackerAttr.value[CharAttrType.ResistencePenerate], (int)attackerAttr.aaData.inte, (int)defenderAttr.aaData.resistance }) / (fix64)1000f;
      }
      return factor;
    }

    /// <summary>
    /// The formula uses the attacker's boost and the defender's resistance for the attacker's
    /// element, in thousandths. Example: a result of 150 gives 0.15. Elements not listed keep 1.
    /// </summary>
    protected fix64 GetElementBoostFactor(CharacterAttribute attackerAttr, CharacterAttribute defenderAttr)
    {
      fix64 factor = (fix64)1f;
      if (attackerAttr.aaData.element == CharacterElement.EARTH)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Earth_Boost, new int[] { attackerAttr.value[CharAttrType.EarthBoost], defenderAttr.value[CharAttrType.EarthResistence] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.element == CharacterElement.WATER)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Water_Boost, new int[] { attackerAttr.value[CharAttrType.WaterBoost], defenderAttr.value[CharAttrType.WaterResistence] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.element == CharacterElement.FIRE)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Fire_Boost, new int[] { attackerAttr.value[CharAttrType.FireBoost], defenderAttr.value[CharAttrType.FireResistence] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.element == CharacterElement.AIR)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Air_Boost, new int[] { attackerAttr.value[CharAttrType.WindBoost], defenderAttr.value[CharAttrType.WindResistence] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.element == CharacterElement.LIGHT)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Light_Boost, new int[] { attackerAttr.value[CharAttrType.LightBoost], defenderAttr.value[CharAttrType.LightResistence] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.element == CharacterElement.DARKNESS)
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_Darkness_Boost, new int[] { attackerAttr.value[CharAttrType.DarkBoost], defenderAttr.value[CharAttrType.DarkResistence] }) / (fix64)1000f;
      }
      return factor;
    }

    /// <summary>
    /// Ranges S, M and L use the defender's SMLRangeDamageReduce; range A uses AreaDamageReduce.
    /// Both come out in thousandths, and any other range string keeps 1.
    /// </summary>
    protected fix64 GetSMLARangeDamageReduceFactor(CharacterAttribute attackerAttr, CharacterAttribute defenderAttr)
    {
      fix64 factor = (fix64)1f;
      if (attackerAttr.aaData.range.Equals("S") || attackerAttr.aaData.range.Equals("M") || attackerAttr.aaData.range.Equals("L"))
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_S_M_L_Range_Damage_Reduce, new int[] { defenderAttr.value[CharAttrType.SMLRangeDamageReduce] }) / (fix64)1000f;
      }
      else if (attackerAttr.aaData.range.Equals("A"))
      {
        factor = (fix64)GFormula.runIntFormula(ConstantData.Frm_A_Range_Damage_Reduce, new int[] { defenderAttr.value[CharAttrType.AreaDamageReduce] }) / (fix64)1000f;
      }
      return factor;
    }

    /// <summary>
    /// Percentage points are summed from 0. Example, physical: attacker added 20, defender reduce
    /// 15, defender more 5 gives 0.10. CalculateDamage multiplies this by damageBase and adds it.
    /// </summary>
    protected fix64 GetDamageAttributeFactor(CharacterAttribute attackerAttr, CharacterAttribute defenderAttr)
    {
      fix64 factor = (fix64)0f;
      if (attackerAttr.aaData.attribute == AttributeType.Physical || attackerAttr.aaData.attribute == AttributeType.PhysicalAdd)
      {
        factor += (fix64)attackerAttr.value[CharAttrType.AttackerPhysicalDamageAdded] / (fix64)100f;
        factor -= (fix64)attackerAttr.value[CharAttrType.AttackerPhysicalDamageLess] / (fix64)100f;
        factor -= (fix64)defenderAttr.value[CharAttrType.DefenderPhysicalDamageReduce] / (fix64)100f;
        factor += (fix64)defenderAttr.value[CharAttrType.DefenderPhysicalDamagedMore] / (fix64)100f;
      }
      else if (attackerAttr.aaData.attribute == AttributeType.Magic || attackerAttr.aaData.attribute == AttributeType.MagicAdd)
      {
        factor += (fix64)attackerAttr.value[CharAttrType.AttackerMagicDamageAdded] / (fix64)100f;
        factor -= (fix64)attackerAttr.value[CharAttrType.AttackerMagicDamageLess] / (fix64)100f;
        factor -= (fix64)defenderAttr.value[CharAttrType.DefenderMagicDamageReduce] / (fix64)100f;
        factor += (fix64)defenderAttr.value[CharAttrType.DefenderMagicDamagedMore] / (fix64)100f;
      }
      return factor;
    }

    /// <summary>
    /// Pipeline: choose the defender stats, fill aaData for both sides, let attacker, skill and
    /// defender buffs adjust aaData, then roll the hit. On a hit it rolls the crit, applies the
    /// damage formula, sign-data multipliers, element restriction and boost, range reduction, buff
    /// damage modifiers, the attribute factor and capped defender sign data. The result is floored
    /// at a quarter of damageBase and at least 1, and then Stone is applied.
    /// </summary>
    public int CalculateDamage(Character c, int skillDamage, int damageAdded, int attribute, string range, int skillAccuracy, int turnID, bool lastHit, ActionResult ar, CharacterResult cr, Order o, bool isDotDamage, bool testDamage)
    {
	    // 战斗逻辑
      bool hasBigShield = c.skillManager.GetBattleManager().HasBigShield(c.PosID / 6);
      CharacterAttribute ca = c.cAttribute;
      if (hasBigShield)
      {
        ca = c.skillManager.GetBattleManager().GetBigShield(c.PosID / 6).cAttribute;
      }
      int damage = 0;
      // aaData is rebuilt on every call; Attack reads its miss and crit flags afterwards.
      cAttribute.aaData = new AttackAttributeStruct();
      ca.aaData = new AttackAttributeStruct();
      cAttribute.aaData.attack = (fix64)(cAttribute.value[CharAttrType.Strength] + cAttribute.value[CharAttrType.StrengthPlus]);
      cAttribute.aaData.defence = (fix64)cAttribute.value[CharAttrType.Defence];
      cAttribute.aaData.inte = (fix64)cAttribute.value[CharAttrType.Intelligent];
      cAttribute.aaData.resistance = (fix64)cAttribute.value[CharAttrType.Resistence];
      // Crit chance in percent: the formula works on the level in tenths, then a flat bonus is
      // added. Example: a formula result of 150 gives 15, plus 5 flat gives 20, so rolls 0 to 19
      // crit.
      cAttribute.aaData.critical = (fix64)GFormula.runIntFormula(ConstantData.Frm_Crit_Chance, new int[] { cAttribute.value[CharAttrType.CriticalRateLevel] }) / (fix64)10f + (fix64)cAttribute.value[CharAttrType.CriticalRatePlus];
      cAttribute.aaData.speed = (fix64)cAttribute.value[CharAttrType.Speed];
      cAttribute.aaData.damage = (fix64)damage;
      // Works in tenths of a percent. Example: a formula result of 900, accuracy plus 2 and dodge
      // plus 3 give 900 + 20 − 30 = 890, which is 89.0 after the division by 10. Dodge plus is
      // read from the target, even when a big shield supplies the other stats.
      int hitChance = GFormula.runIntFormula(ConstantData.Frm_Hit_Chance, new int[] { cAttribute.value[CharAttrType.AccuracyLevel], ca.value[CharAttrType.DodgeLevel], skillAccuracy }) + cAttribute.value[CharAttrType.AccuracyPlus] * 10 - c.cAttribute.value[CharAttrType.DodgePlus] * 10;
      cAttribute.aaData.hitchance = (fix64)hitChance / (fix64)10f;
      cAttribute.aaData.element = cAttribute.Element;
      cAttribute.aaData.attribute = (AttributeType)attribute;
      cAttribute.aaData.range = range;
      cAttribute.aaData.turnID = turnID;
      if (o != null)
      {
        cAttribute.aaData.IsFirstOrder = o.IsFirstOrder;
        cAttribute.aaData.IsLastOrder = o.IsLastOrder;
        cAttribute.aaData.lastOrderCharID = o.lastOrderCharID;
      }
      cAttribute.aaData.isCriticalHit = false;
      cAttribute.aaData.criticalDamage = (fix64)GFormula.runIntFormula(ConstantData.Frm_Crit_Damage, new int[] { cAttribute.value[CharAttrType.CriticalDamageLevel] }) / (fix64)10f + (fix64)cAttribute.value[CharAttrType.CriticalDamagePlus];
      ca.aaData.attack = (fix64)ca.value[CharAttrType.Strength];
      ca.aaData.defence = (fix64)ca.value[CharAttrType.Defence];
      ca.aaData.inte = (fix64)ca.value[CharAttrType.Intelligent];
      ca.aaData.resistance = (fix64)ca.value[CharAttrType.Resistence];
      ca.aaData.speed = (fix64)ca.value[CharAttrType.Speed];
      ca.aaData.element = ca.Element;
      ca.aaData.turnID = turnID;
      // An Athena order adds its buff's percent value straight onto attack as a flat amount.
      if (o != null && o.orderType == OrderType.Athena)
      {
        cAttribute.aaData.attack += (fix64)o.attackNowBuff.buffPercentValue;
      }
      // Attacker buffs run before the skill's own buffs, and the defender's buffs run after both.
      List<BuffType> list = buffDicList.Keys.ToList();
      foreach (BuffType bType in list)
      {
        List<Buff> buffList = buffDicList[bType];
        List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
        if (buffsInEffect.Count > 0)
        {
          for (int i = buffsInEffect.Count - 1; i >= 0; i--)
          {
            Buff buff = buffsInEffect[i];
            buff.DoAttackAttributeBuffAsAttacker(cAttribute, ca, ar, cr);
          }
        }
      }
      // The skill comes from the order's slot, taken from the mirror set when this character is
      // mirroring.
      if (o != null)
      {
        Skill skill = GetSkillBySlot(o.skillSlotID, isMirroring);
        if (skill != null)
        {
          foreach (Buff b in skill.buffList)
          {
            b.DoAttackAttributeBuffAsAttacker(cAttribute, ca, ar, cr);
          }
        }
      }

      if ( !hasBigShield ) {

        list = c.buffDicList.Keys.ToList();
        foreach (BuffType bType in list) {
          List<Buff> buffList = c.buffDicList[bType];
          List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
          if (buffsInEffect.Count <= 0)
            continue;

          for (int i = buffsInEffect.Count - 1; i >= 0; i--) {
            Buff buff = buffsInEffect[i];
            buff.DoAttackAttributeBuffAsDefender(ca, cAttribute);
          }
        }
      }

      // The hit roll and the crit roll come from the shared generator in this order, so an added
      // or removed draw shifts every later random result in the battle.
      g.utils.GRandom r = skillManager.GetBattleManager().GetRandomG();
      int n = r.nextInt(0, 100);
      bool isMiss = false;
      if (cr != null)
      {
        cr.debugInfo.hitChance = (int)cAttribute.aaData.hitchance;
        cr.debugInfo.hitChanceRnd = n;
      }
      // Hits when the roll is at or below the hit chance (so even a hit chance of 0 hits on roll
      // 0), when the defender has NoDodge or can't move, or in battle types 51 to 54.
      if ((fix64)n <= cAttribute.aaData.hitchance
          || ca.NoDodge || c.HasCanNotMoveBuff() || BattleOriginalInfo.GetInstance().BattleType == 51
          || BattleOriginalInfo.GetInstance().BattleType == 52 || BattleOriginalInfo.GetInstance().BattleType == 53
          || BattleOriginalInfo.GetInstance().BattleType == 54)
      {
        isMiss = false;
      }
      else
      {
        isMiss = true;
      }
      // Damage over time, a big shield, a test hit or a guarded target always hits, whatever the
      // roll.
      if (isDotDamage)
      {
        isMiss = false;
      }
      if (skillManager.GetBattleManager().HasBigShield(c.PosID / 6))
      {
        isMiss = false;
      }
      if (testDamage)
      {
        isMiss = false;
      }
      if (cr != null)
      {
        if (cr.guardPos != -1)
        {
          isMiss = false;
        }
        cr.debugInfo.isHit = !isMiss;
      }
      cAttribute.aaData.miss = isMiss;
      if (isMiss)
      {
        cAttribute.aaData.damage = (fix64)0;
        damage = 0;
      }
      else
      {
        int baseDmage = CalculateBaseDamage(ca, attribute, cr);
        if (cr != null)
        {
          cr.debugInfo.baseDamage = baseDmage;
        }
        // The crit roll is drawn only when crit chance is above 0.
        if (cAttribute.aaData.critical > (fix64)0)
        {
          int n2 = r.nextInt(0, 100);
          if (cr != null)
          {
            cr.debugInfo.criticalRnd = n2;
          }
          if ((fix64)n2 < cAttribute.aaData.critical)
          {
            cAttribute.aaData.isCriticalHit = true;
          }
        }
        // Battle types 51 to 54 never crit, but the crit roll was still drawn.
        if (BattleOriginalInfo.GetInstance().BattleType == 51
            || BattleOriginalInfo.GetInstance().BattleType == 52 || BattleOriginalInfo.GetInstance().BattleType == 53
            || BattleOriginalInfo.GetInstance().BattleType == 54)
        {
          cAttribute.aaData.isCriticalHit = false;
        }
        if (cr != null)
        {
          cr.debugInfo.criticalRate = (int)cAttribute.aaData.critical;
          cr.debugInfo.isCritical = cAttribute.aaData.isCriticalHit;
          cr.debugInfo.criticalDamage = (int)cAttribute.aaData.criticalDamage;
        }
        // The crit flag, the skill damage plus bonus, the crit damage in percent and the base
        // damage feed the damage formula.
        cAttribute.aaData.damage = (fix64)GFormula.runIntFormula(ConstantData.Frm_Skill_Damage, new int[] { cAttribute.aaData.isCriticalHit ? 1 : 0, skillDamage + damageAdded, (int)cAttribute.aaData.criticalDamage, baseDmage });
        if (cr != null)
        {
          cr.debugInfo.skillDamage = (int)cAttribute.aaData.damage;
        }
        int stimulatedFlag = 0;
        // stimulatedFlag is passed by reference and shared across all of the attacker's sign-data
        // entries.
        foreach (Dictionary<int, BuffSignData> bSignData in cAttribute.buffSignDataHash.Values)
        {
          foreach (BuffSignData bsd in bSignData.Values)
          {
            bsd.sourceBuff.DoBuffSignDataDamageMultiplierAsAttacker(cAttribute, ca, ar, bsd, cr, ref stimulatedFlag);
          }
        }
        // damageBase is set here, after element restriction, and the boost, range, attribute and
        // floor steps below all scale by it.
        if (!isDotDamage && !hasBigShield)
        {
          fix64 elementRestrictFactor = GetElementRestrictFactor(cAttribute.aaData.element, ca.aaData.element, cAttribute);
          cAttribute.aaData.damage *= elementRestrictFactor;
          cAttribute.aaData.damageBase = cAttribute.aaData.damage;
          if (cr != null)
          {
            cr.debugInfo.elementRestrict = (int)(elementRestrictFactor * (fix64)100);
          }
        }
        if (!hasBigShield)
        {
          fix64 elementBoostFactor = GetElementBoostFactor(cAttribute, ca);
          cAttribute.aaData.damage += cAttribute.aaData.damageBase * elementBoostFactor;
          if (cr != null)
          {
            cr.debugInfo.elementBoost = (int)(elementBoostFactor * (fix64)100);
          }
        }

        if (!isDotDamage && !hasBigShield )
        {
          fix64 SLMAFactor = GetSMLARangeDamageReduceFactor(cAttribute, ca);
          cAttribute.aaData.damage -= cAttribute.aaData.damageBase * SLMAFactor;
          if (cr != null)
          {
            cr.debugInfo.smlaReduce = (int)(SLMAFactor * (fix64)100);
          }
        }
        cr.debugInfo.attackerBuffList.Clear();
        cr.debugInfo.defenderBuffList.Clear();
        // The attacker's damage buffs run from the end of each list, and each is tagged in debug
        // info as a passive or a turn buff.
        list = buffDicList.Keys.ToList();
        foreach (BuffType bType in list)
        {
          List<Buff> buffList = buffDicList[bType];
          List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
          if (buffsInEffect.Count > 0)
          {
            for (int i = buffsInEffect.Count - 1; i >= 0; i--)
            {
              Buff buff = buffsInEffect[i];
              buff.DoDamageAttributeBuffAsAttacker(cAttribute, ca, ar, cr);
			// 战斗逻辑
              if (buff.IsPassiveSkill())
              {
                cr.debugInfo.attackerBuffList.Add(new BuffDebugInfo(buff, "被动"));
              }
              else
              {
                cr.debugInfo.attackerBuffList.Add(new BuffDebugInfo(buff, "回合Buff"));
              }
            }
          }
        }
        foreach (Dictionary<int, BuffSignData> bSignData in cAttribute.buffSignDataHash.Values)
        {
          foreach (BuffSignData bsd in bSignData.Values)
          {
            bsd.sourceBuff.DoBuffSignDataDamageAttributeBuffAsAttacker(cAttribute, ca, ar, bsd, cr);
            cr.debugInfo.attackerBuffList.Add(new BuffDebugInfo(bsd.sourceBuff, "影响"));
          }
        }

        if (!hasBigShield) {

          list = c.buffDicList.Keys.ToList();
          foreach (BuffType bType in list) {
            List<Buff> buffList = c.buffDicList[bType];
            List<Buff> buffsInEffect = GetBuffListInEffect(buffList);
            if (buffsInEffect.Count <= 0)
              continue;

            for (int i = buffsInEffect.Count - 1; i >= 0; i--) {
              Buff buff = buffsInEffect[i];
              buff.DoDamageAttributeBuffAsDefender(ca, cAttribute, ar, cr, skillManager.GetBattleManager().GPlayer.GetCurrentTurn());
				// 战斗逻辑
              if (buff.IsPassiveSkill()) {
                cr.debugInfo.defenderBuffList.Add(new BuffDebugInfo(buff, "被动"));
              } else {
                cr.debugInfo.defenderBuffList.Add(new BuffDebugInfo(buff, "回合Buff"));
              }
            }
          }
        }
        // Applied to every hit, big shield or not, as a fraction of damageBase.
        cAttribute.aaData.damage += cAttribute.aaData.damageBase * GetDamageAttributeFactor(cAttribute, ca);
        if (!hasBigShield) {
          // Each group of sign data keeps its own running sum. Once the sum reaches a positive
          // limit, the rest of that group is skipped. Example: limit 30 with contributions 20, 15
          // and 10 applies the first two and skips the third, since 35 ≥ 30.
          foreach (Dictionary<int, BuffSignData> bSignData in ca.buffSignDataHash.Values) {
          // bSignData 可能是其他角色身上的信息， 因为减益可能来源其他角色
            fix64 sum = (fix64)0;
            foreach (BuffSignData bsd in bSignData.Values) {
              if (bsd.limit > 0 && sum >= (fix64)bsd.limit) {
                break;

              }
              bsd.sourceBuff.DoBuffSignDataDamageAttributeBuffAsDefender(cAttribute, ca, ar, bsd, skillManager.GetBattleManager().GPlayer.GetCurrentTurn(), sum);

              cr.debugInfo.defenderBuffList.Add(new BuffDebugInfo(bsd.sourceBuff, "影响"));
              if (bsd.limit > 0) {
                sum += bsd.sourceBuff.GetStimulatedBuffSignData(skillManager.GetBattleManager().GPlayer.GetCurrentTurn());

              }
            }
          }
        }
        // Example: damageBase 400 with damage reduced to 60 is raised to 100.
        fix64 minDamage = cAttribute.aaData.damageBase * (fix64)0.25f;
        if (cAttribute.aaData.damage < minDamage)
        {
          cAttribute.aaData.damage = minDamage;
        }


        // Truncates toward zero; any hit deals at least 1 before Stone.
        damage = (int)cAttribute.aaData.damage;
        if (damage < 0)
        {
          damage = 0;
        }
        if (!isMiss && damage < 1)
        {
          damage = 1;
        }
      }
      if ( !hasBigShield ) {

        // Stone removes its buffRangeValue percent of the damage, as MathHelper.Percentage
        // computes it.
        B36Stone b36Stone = c.GetBuff(BuffType.Stone) as B36Stone;
        if (b36Stone != null && damage > 0) {
          damage -= MathHelper.Percentage(damage, b36Stone.buffRangeValue);
        }
      }

      if (cr != null) {
        cr.debugInfo.damage = damage;        
      }

      return damage;
    }

    /// <summary>
    /// Only computes and records the damage; HP does not change here. A testAttribute other than -1
    /// replaces the skill's damage attribute. cr is written directly, so it must be non-null.
    /// </summary>
    public int Attack(Character c, TXTskill skillTable, Order o, ActionResult ar, CharacterResult cr, bool lastHit, int damageAdded, bool testDamage, int testAttribute = -1)
    {


      int turnID = skillManager.GetBattleManager().GPlayer.GetCurrentTurn().turnID;
      int damage = 0;
      if (testAttribute == -1)
      {
        if (cr != null)
        {
          cr.attribute = skillTable.attrribute;
        }
        damage = CalculateDamage(c, skillTable.damage, damageAdded, skillTable.attrribute, skillTable.range, skillTable.accuracy_1, turnID, lastHit, ar, cr, o, false, testDamage);
      }
      else
      {
        if (cr != null)
        {
          cr.attribute = testAttribute;
        }
        damage = CalculateDamage(c, skillTable.damage, damageAdded, testAttribute, skillTable.range, skillTable.accuracy_1, turnID, lastHit, ar, cr, o, false, testDamage);
      }
      cr.damage = damage;
      cr.aniType = TargetAniType.Beaten;
      cr.miss = cAttribute.aaData.miss;
      cr.isCriticalHit = cAttribute.aaData.isCriticalHit;
      return damage;
    }

    /// <summary>
    /// Used for damage that dark and protect shields absorb. It counts toward this character's
    /// output and the target's shieldDamaged, not toward beDamaged.
    /// </summary>
    protected void WriteDamageStatistics(int damage, AttributeType attributeType, Character c)
    {
      damageStatistics.damgeOutput += damage;
      c.damageStatistics.shieldDamaged += damage;
      if (attributeType == AttributeType.Physical || attributeType == AttributeType.PhysicalAdd)
      {
        damageStatistics.damgePhysicalOutput += damage;
      }
      else if (attributeType == AttributeType.Magic || attributeType == AttributeType.MagicAdd)
      {
        damageStatistics.damageMagicalOutput += damage;
      }
      if (IsSameTeam(c))
      {
        damageStatistics.chaosDamageOnAllies += damage;
      }
    }

    /// <summary>
    /// Order: big shield, then holy shield, then dark shield, then protect shield, then statistics
    /// and HP. Statistics count only up to the target's current HP, while HpDelta removes the full
    /// remainder. Example: HP 30 taking 50 records 30 and leaves HP at −20 until BuffAttack clamps
    /// it to 0.
    /// </summary>
    public void DamageHP(Character c, int damage, ActionResult ar, CharacterResult cr, Turn turn, AttributeType attributeType, BuffType buffType = BuffType.None)
    {
      BattleManager batt = skillManager.GetBattleManager();
      // The big shield takes only hits from the other team, and Burn, Posion, Curse and
      // SleepNightmare ticks pass by it. It absorbs the whole hit, with no overflow to the target.
      if (batt != null && !IsSameTeam(c) && buffType != BuffType.Burn && buffType != BuffType.Posion && buffType != BuffType.Curse && buffType != BuffType.SleepNightmare && batt.HasBigShield(c.PosID / 6))
      {
        BigShield bs = batt.GetBigShield(c.PosID / 6);
        bs.Hp -= damage;
        if (bs.Hp <= 0)
        {
          bs.Hp = 0;
        }
        if (cr != null)
        {
          cr.hitBigShield = true;
          cr.hitBigShieldDamage += damage;
          if (bs.Hp == 0)
          {
            cr.breakBigShield = true;
          }
          cr.damage = 0;
        }
        if (bs.Hp == 0)
        {
          batt.DestroyBigShield(c.PosID / 6);
        }
        damage = 0;
      }
      // A holy shield cancels the entire hit and is used up by it.
      Buff b35 = c.GetBuff(BuffType.HolyShield);
      if (b35 != null)
      {
        if (cr != null)
        {
          cr.damage = 0;
        }
        damage = 0;
        c.RemoveBuff(b35, ar, null, turn);
        if (cr != null)
        {
          cr.breakHolyShield = true;
        }
      }
      else
      {
        B116DarkShield b116 = c.GetBuff(BuffType.DarkShield) as B116DarkShield;
        if (b116 != null)
        {
          // Damage below shieldHP is fully absorbed. Equal or greater damage breaks the shield.
          // Example: shield 100 taking 130 passes 30 on.
          if (damage < b116.shieldHP)
          {
            b116.shieldHP -= damage;
            b116.receiverShieldPoint = b116.shieldHP;
            WriteDamageStatistics(damage, attributeType, c);
            damage = 0;
          }
          else
          {
            // When a dark shield breaks, the overflow carries on and the owner is healed by
            // buffPercentValue percent of MaxHP.
            damage -= b116.shieldHP;
            WriteDamageStatistics(b116.shieldHP, attributeType, c);
            b116.shieldHP = 0;
            b116.receiverShieldPoint = 0;
            c.RemoveBuff(b116, ar, null, turn);
            int dmageHealed = MathHelper.Percentage(c.cAttribute.value[CharAttrType.MaxHP], b116.buffPercentValue);
            // The break heal goes through Heal, so RecoveryFactor scales it and a life link can
            // split it.
            c.Heal(c, dmageHealed, ar, cr, turn, 0);
            // The result shows the heal amount in its tip; it goes after the action, or to the
            // turn start when there is no action.
            DoBuffResult result = b116.CreateDoBuffResult(c, c, 0, cr, true);
            result.buff.buffTipApp = "+" + dmageHealed;
            if (ar != null)
            {
              ar.buffResultAfterAction.Add(result);
            }
            else if (turn != null)
            {
              turn.AddBuffResultAtStart(result);
            }
          }
        }
        if (damage > 0)
        {
          // Checked only when damage is left after the dark shield; absorbs in the same way but
          // heals nothing.
          B79ProtectShield b79 = c.GetBuff(BuffType.ProtectShield) as B79ProtectShield;
          if (b79 != null)
          {
            if (damage < b79.shieldHP)
            {
              b79.shieldHP -= damage;
              b79.receiverShieldPoint = b79.shieldHP;
              WriteDamageStatistics(damage, attributeType, c);
              damage = 0;
            }
            else
            {
              damage -= b79.shieldHP;
              WriteDamageStatistics(b79.shieldHP, attributeType, c);
              b79.shieldHP = 0;
              b79.receiverShieldPoint = 0;
              c.RemoveBuff(b79, ar, null, turn);
              c.cAttribute.HasProtectedShield = false;
            }
            // Keeps the Shield attribute and its base value equal to the remaining shieldHP.
            c.cAttribute.value[CharAttrType.Shield] = b79.shieldHP;
            c.cAttribute.baseValue[CharAttrType.Shield] = c.cAttribute.value[CharAttrType.Shield];
          }
        }
      }

      if (c.cAttribute.HP >= damage)
      {
        damageStatistics.damgeOutput += damage;
        c.damageStatistics.beDamaged += damage;
        if (attributeType == AttributeType.Physical || attributeType == AttributeType.PhysicalAdd)
        {
          damageStatistics.damgePhysicalOutput += damage;
          c.damageStatistics.beDamagedPhysical += damage;
        }
        else if (attributeType == AttributeType.Magic || attributeType == AttributeType.MagicAdd)
        {
          damageStatistics.damageMagicalOutput += damage;
          c.damageStatistics.beDamagedMagical += damage;
        }
        if (IsSameTeam(c))
        {
          damageStatistics.chaosDamageOnAllies += damage;
        }
        if (cr != null)
        {
          cr.hpDamaged += damage;
        }
      }
      else
      {
        damageStatistics.damgeOutput += c.cAttribute.HP;
        c.damageStatistics.beDamaged += c.cAttribute.HP;
        if (attributeType == AttributeType.Physical || attributeType == AttributeType.PhysicalAdd)
        {
          damageStatistics.damgePhysicalOutput += c.cAttribute.HP;
          c.damageStatistics.beDamagedPhysical += c.cAttribute.HP;
        }
        else if (attributeType == AttributeType.Magic || attributeType == AttributeType.MagicAdd)
        {
          damageStatistics.damageMagicalOutput += c.cAttribute.HP;
          c.damageStatistics.beDamagedMagical += c.cAttribute.HP;
        }
        if (IsSameTeam(c))
        {
          damageStatistics.chaosDamageOnAllies += c.cAttribute.HP;
        }
        if (cr != null)
        {
          cr.hpDamaged += c.cAttribute.HP;
        }
      }
      // Sign −1 marks a loss; HpDelta may split it across a life link.
      HpDelta(c, damage, -1, ar, cr, turn);
    }

    /// <summary>
    /// Scales by (RecoveryFactor + healFactor) / 100. Example: heal 200 with RecoveryFactor 100 and
    /// healFactor 20 gives 240. Overheal above MaxHP is capped and taken back out of healOutput,
    /// but the returned value is what HpDelta reported, before the cap.
    /// </summary>
    public int Heal(Character c, int heal, ActionResult ar, CharacterResult cr, Turn turn, int healFactor = 0)
    {
      int healed = (int)((fix64)heal * (fix64)(c.cAttribute.value[CharAttrType.RecoveryFactor] + healFactor) / (fix64)100);
      healed = HpDelta(c, healed, 1, ar, cr, turn);
      damageStatistics.healOutput += healed;
      if (c.cAttribute.HP > c.cAttribute.value[CharAttrType.MaxHP])
      {
        damageStatistics.healOutput -= c.cAttribute.HP - c.cAttribute.value[CharAttrType.MaxHP];
        c.cAttribute.HP = c.cAttribute.value[CharAttrType.MaxHP];
      }
      return healed;
    }

    /// <summary>
    /// Applies a change of hpDelta in the direction of sign. With a life link, the change is split
    /// by each side's share of their combined current HP, both HPs are clamped to [0, MaxHP], a
    /// result with the partner's share is recorded, and only this character's share is returned.
    /// Example: own HP 300, partner 100, delta 80 gives 60 here and 20 to the partner.
    /// </summary>
    protected int HpDelta(Character c, int hpDelta, int sign, ActionResult ar, CharacterResult cr, Turn turn)
    {
      if (c.HasBuff(BuffType.LifeLink))
      {
        Buff b95 = c.GetBuff(BuffType.LifeLink);
        // With no partner, or a dead one, the full change stays here, unclamped.
        if (b95.skillTarget == null)
        {
          if (sign == -1)
          {
            c.cAttribute.HP -= hpDelta;
          }
          else
          {
            c.cAttribute.HP += hpDelta;
          }
          return hpDelta;
        }
        if (b95.skillTarget.IsDead)
        {
          if (sign == -1)
          {
            c.cAttribute.HP -= hpDelta;
          }
          else
          {
            c.cAttribute.HP += hpDelta;
          }
          return hpDelta;
        }
        int total = b95.skillTarget.cAttribute.HP + c.cAttribute.HP;
        fix64 percentage = (fix64)c.cAttribute.HP / (fix64)total;
        // Truncation leaves the remainder to the partner, so the two shares always add up to
        // hpDelta.
        int myHpChanged = (int)((fix64)hpDelta * percentage);
        c.cAttribute.HP += myHpChanged * sign;
        int targetHpChanged = hpDelta - myHpChanged;
        b95.skillTarget.cAttribute.HP += targetHpChanged * sign;
        DoBuffResult res = b95.CreateDoBuffResult(c, b95.skillTarget, targetHpChanged, cr, true);
        if (c.cAttribute.HP > c.cAttribute.value[CharAttrType.MaxHP])
        {
          c.cAttribute.HP = c.cAttribute.value[CharAttrType.MaxHP];
        }
        if (c.cAttribute.HP < 0)
        {
          c.cAttribute.HP = 0;
        }
        if (b95.skillTarget.cAttribute.HP > b95.skillTarget.cAttribute.value[CharAttrType.MaxHP])
        {
          b95.skillTarget.cAttribute.HP = b95.skillTarget.cAttribute.value[CharAttrType.MaxHP];
        }
        if (b95.skillTarget.cAttribute.HP < 0)
        {
          b95.skillTarget.cAttribute.HP = 0;
          res.isDead = true;
        }
        if (sign == -1)
        {
          res.buff.buffTipApp = "-" + targetHpChanged;
        }
        else
        {
          res.buff.buffTipApp = "+" + targetHpChanged;
        }
        if (ar != null)
        {
          ar.buffResultAfterHitList.Add(res);
        }
        else if (turn != null)
        {
          turn.buffResultListAtStart.Add(res);
        }
        return myHpChanged;
      }
      // A link can also come from sign data that another character's LifeLink buff left here; the
      // partner is the first position key in that data.
      if (c.cAttribute.buffSignDataHash.ContainsKey(BuffType.LifeLink))
      {
        int targetPosId = c.cAttribute.buffSignDataHash[BuffType.LifeLink].Keys.ToList()[0];
        Character b95t = skillManager.GetBattleManager().GetCharacter(targetPosId);
        if (b95t.IsDead)
        {
          if (sign == -1)
          {
            c.cAttribute.HP -= hpDelta;
          }
          else
          {
            c.cAttribute.HP += hpDelta;
          }
          return hpDelta;
        }
        int total2 = b95t.cAttribute.HP + c.cAttribute.HP;
        fix64 percentage2 = (fix64)c.cAttribute.HP / (fix64)total2;
        int myHpChanged2 = (int)((fix64)hpDelta * percentage2);
        c.cAttribute.HP += myHpChanged2 * sign;
        int targetHpChanged2 = hpDelta - myHpChanged2;
        b95t.cAttribute.HP += targetHpChanged2 * sign;
        Buff b95tbb = c.cAttribute.buffSignDataHash[BuffType.LifeLink][targetPosId].sourceBuff;
        DoBuffResult res2 = b95tbb.CreateDoBuffResult(c, b95t, targetHpChanged2, cr, true);
        if (c.cAttribute.HP > c.cAttribute.value[CharAttrType.MaxHP])
        {
          c.cAttribute.HP = c.cAttribute.value[CharAttrType.MaxHP];
        }
        if (b95t.cAttribute.HP > b95t.cAttribute.value[CharAttrType.MaxHP])
        {
          b95t.cAttribute.HP = b95t.cAttribute.value[CharAttrType.MaxHP];
        }
        if (c.cAttribute.HP < 0)
        {
          c.cAttribute.HP = 0;
        }
        if (b95t.cAttribute.HP < 0)
        {
          b95t.cAttribute.HP = 0;
          res2.isDead = true;
        }
        if (sign == -1)
        {
          res2.buff.buffTipApp = "-" + targetHpChanged2;
        }
        else
        {
          res2.buff.buffTipApp = "+" + targetHpChanged2;
        }
        if (ar != null)
        {
          ar.buffResultAfterHitList.Add(res2);
        }
        else if (turn != null)
        {
          // At turn start this path also flags the result to be shown as a hit.
          turn.buffResultListAtStart.Add(res2);
          res2.buff.presentHitWhenTurnStart = true;
        }
        return myHpChanged2;
      }
      // With no link, HP changes by the full amount and is not clamped here.
      if (sign == -1)
      {
        c.cAttribute.HP -= hpDelta;
      }
      else
      {
        c.cAttribute.HP += hpDelta;
      }
      return hpDelta;
    }

    /// <summary>
    /// The level comes from pCharacter's level for slots 0 to 3. It stays 1 when pCharacter is null
    /// or the slot is outside 0 to 3.
    /// </summary>
    public void AddSkill(SkillID sType, int slotID)
    {
      int skillLevel = 1;
      if (pCharacter != null)
      {
        switch (slotID)
        {
          case 0:
            skillLevel = pCharacter.skill1Lv;
            break;
          case 1:
            skillLevel = pCharacter.skill2Lv;
            break;
          case 2:
            skillLevel = pCharacter.skill3Lv;
            break;
          case 3:
            skillLevel = pCharacter.skill4Lv;
            break;
          default:
            break;
        }
      }
      Skill skill = skillManager.CreateSkill(sType, skillLevel);
      skill.slotID = slotID;
      skill.lv = skillLevel;
      skillList.Add(skill);
    }

    public static ElementRestrictType Restrict(CharacterElement ce1, CharacterElement ce2)
    {
      // Both elements index the matrix by their enum values, so each must lie in 0 to 6, or the
      // array access throws IndexOutOfRangeException.
      ElementRestrictType m = (ElementRestrictType)elementRestrictMatrix[(int)ce1, (int)ce2];
      return m;
    }

    public int GetSkillCount(bool bMirrorSkill)
    {
      // Asking for mirror skills needs cMirror set by TransformToCharacterMirror.
      if (bMirrorSkill)
      {
        return cMirror.skillList.Count;
      }
      return skillList.Count;
    }

    /// <summary>
    /// Returns null when the index is past the end of the chosen list.
    /// </summary>
    public Skill GetSkillBySlot(int skillSlotID, bool bMirrorSkill)
    {
      if (bMirrorSkill)
      {
        if (skillSlotID < cMirror.skillList.Count)
        {
          return cMirror.skillList[skillSlotID];
        }
        return null;
      }
      if (skillSlotID < skillList.Count)
      {
        return skillList[skillSlotID];
      }
      return null;
    }

    /// <summary>
    /// Returns the first skill whose id matches, or null.
    /// </summary>
    public Skill GetSkill(int skillID, bool bMirrorSkill)
    {
      if (bMirrorSkill)
      {
        foreach (Skill s in cMirror.skillList)
        {
          if ((int)s.sID == skillID)
          {
            return s;
          }
        }
        return null;
      }
      foreach (Skill s2 in skillList)
      {
        if ((int)s2.sID == skillID)
        {
          return s2;
        }
      }
      return null;
    }

    public bool IsSameTeam(Character c)
    {
      // Example: positions 4 and 5 share team 0; 5 and 6 do not.
      if (PosID / 6 == c.PosID / 6)
      {
        return true;
      }
      return false;
    }

    public bool IsFiendBoss() {
      // Relies on FiendLord1 to FiendLord4 being consecutive in the enum.
      if ( cType >= CharacterType.FiendLord1 && cType <= CharacterType.FiendLord4 ) {
        return true;
      }
      return false;
    }

    public bool IsEnemy() {
      // True for slots 6 and up, that is, team 1 by PosID / 6.
      if ( PosID >= 6 ) {
        return true;
      }
      return false;
    }
  }
}
