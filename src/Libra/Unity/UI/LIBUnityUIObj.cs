using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A screen or pop-up whose UI is a prefab under the UI root with a T on its root object.
	/// The prefab is destroyed at the end of the frame it closes in, so UIScript stays usable in OnDestroy and after Finish.
	/// </summary>
	public class LIBUnityUIObj<T> : LIBUIObj where T : MonoBehaviour
	{
		private T m_UIScript;
		private bool m_Hidden;

		protected T UIScript
		{
			get { return m_UIScript; }
		}

		protected void SetPrefab(string path, string bundle = "")
		{
			m_UIScript = UIRootPlayerScript.PlayOpenUI(path).GetComponent<T>();
			m_Hidden = false;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			if (m_UIScript != null)
			{
				UIRootPlayerScript.PlayCloseUI(m_UIScript.gameObject);
			}
		}

		/// <summary>
		/// Only brings back what the stack hid, so a prefab the screen turned off itself stays off.
		/// </summary>
		internal override void SetVisible(bool visible)
		{
			if (m_UIScript == null || visible != m_Hidden)
			{
				return;
			}
			m_Hidden = !visible;
			m_UIScript.gameObject.SetActive(visible);
		}
	}
}
