/*
 * Spawns an enemy ahead of its battle slot and moves it into the slot. The boss appear type starts
 * farther away.
 */
using UnityEngine;
using legend;
using legend.battle.logic;
using legend.utils;

public class Enemy3D : Actor3D
{
    public Enemy3D()
    {

    }

    public override void MoveAppear(AppearType appearType)
    {
            if (appearType == AppearType.Common)
            {
                    // A common enemy starts 8 units forward of its slot and passes 2f to
                    // MoveToTargetPos. A boss starts 24 units forward and passes 6f, which keeps
                    // the same ratio of 4 units per unit of that argument.
                    GetTransform().position = M_SceneManager3D.positions[character.PosID].position + Vector3.forward * 8f;

                    MoveToTargetPos(M_SceneManager3D.positions[character.PosID].position, 2f);
            }
            else //boss
            {
                    GetTransform().position = M_SceneManager3D.positions[character.PosID].position + Vector3.forward * 24f;

                    MoveToTargetPos(M_SceneManager3D.positions[character.PosID].position, 6f);
            }
    }
}
