using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// The panel that covers the screen while a level loads (shown and hidden by UIRootScript).
	/// </summary>
	public class FadePanel : MonoBehaviour
	{
	}
}
