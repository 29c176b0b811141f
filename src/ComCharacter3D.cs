using UnityEngine;

/// <summary>
/// A character's 3D model slot in a scene.
/// </summary>
public class ComCharacter3D : MonoBehaviour
{
}
