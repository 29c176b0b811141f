using UnityEngine;

/// <summary>
/// Base of the full-screen menus.
/// </summary>
public class UIMenuBase : MonoBehaviour
{
}
