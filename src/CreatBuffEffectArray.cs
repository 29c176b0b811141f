/*
 * Plays buff effects and sounds one after another, half a second apart, for the attached actor.
 * Init queues a buff and starts the sequence when it is the first in the queue. Update then
 * advances through the list. Once every queued buff has played, the list is cleared, so the next
 * Init starts a new sequence.
 */
using System;
using System.Collections.Generic;
using legend;
using legend.battle.logic;
using legend.utils;
using g.txt;
using UnityEngine;
public class CreatBuffEffectArray : MonoBehaviour
{
        private bool start = false;
        public Actor3D actor;
        private List<Buff> effect = new List<Buff>();
        private float time = 0f;
        private int index = 0;
        /*buff特效音效组*/
        public void Init(Buff buff)
        {
            // A buff added while a sequence is running is only appended. It plays when Update
            // reaches its index.
            effect.Add(buff);
            if (effect.Count == 1)
            {
                time = 0f;
                start = true;
                index = 0;
                CreatBuffEffect(0);
            }
        }
       /*each 0.5s Creat Effect&Sound*/ 
       void Update() {
               if (start)
               {
                  time += Time.deltaTime;
                     if (time > 0.5f)
                     {
                           // The first buff already played in Init, so the index is advanced
                           // before playing. After three buffs, playback stops on the fourth tick.
                           index++;
                           time = 0f;
                       if (index < effect.Count)
                           {
                            CreatBuffEffect(index);
                            }
                        else
                          {       
                            start = false;
                            effect.Clear();
                            }
                     }
               }
        }
        /*effect&sound:Creat*/
        private void CreatBuffEffect(int bIndex)
        {
            // The sound table row is looked up by the buff's effect key. That row is passed on so
            // the actor can choose the effect name and build the effect object from it.
            TXTFactory.TXTskill_list ta = SkillSoundReader.GetInstance().GetTable(SkillSoundReader.GetInstance().GetBuffEffectKey(effect[bIndex]));
            actor.CreatBuffEffectObj(effect[bIndex], false, actor.GetBuffEffectName(effect[bIndex], ta), ta);
         }
}
