using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Libra.Unity
{
    /// <summary>
    /// Lib input.
    /// </summary>
    public class LIBInput
    {
        /// <summary>
        /// 判断选中Ui
        /// </summary>
        /// <returns><c>true</c>, if mouse button down was gotten, <c>false</c> otherwise.</returns>
        /// <param name="button">Button.</param>
        public static bool GetMouseButtonDown(int button)
        {
            // The button argument is ignored and the primary button is always checked.
            return CheckUI() && Input.GetMouseButtonDown(0);
        }

        private static bool CheckUI()
        {
            // -1 asks about the mouse pointer. On mobile, the first touch's finger id is used
            // instead.
            int nFingerId = -1;
            if (Application.isMobilePlatform && Input.touchCount > 0)
            {
                nFingerId = Input.GetTouch(0).fingerId;
            }
            // Needs an EventSystem in the scene, since EventSystem.current is used directly.
            return !EventSystem.current.IsPointerOverGameObject(nFingerId);
        }

    }
}
