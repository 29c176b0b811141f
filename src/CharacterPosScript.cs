using UnityEngine;
/// <summary>
/// Character位置脚本
/// </summary>
public class CharacterPosScript : MonoBehaviour {

    /// <summary>
    /// 角色列表
    /// </summary>
    public ComCharacter3D[] characters;
}
