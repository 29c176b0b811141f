using UnityEngine;
using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A level and the level it goes to next.
	/// </summary>
	public class ComExp : MonoBehaviour
	{
		[SerializeField]
		private Text m_TxtLv;
		[SerializeField]
		private Text m_TxtNextLv;

		public void RefreshLv(int lv, int nextLv)
		{
			m_TxtLv.text = lv.ToString();
			m_TxtNextLv.text = nextLv.ToString();
		}
	}
}
