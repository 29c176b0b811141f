using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A row of stars, the first ones lit.
	/// </summary>
	public class ComStar : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] m_Stars;

		public void Set(int stars)
		{
			for (int i = 0; i < m_Stars.Length; i++)
			{
				m_Stars[i].SetActive(i < stars);
			}
		}
	}
}
