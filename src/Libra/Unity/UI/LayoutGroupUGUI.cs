using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A row of copies of one template child, made on demand.
	/// </summary>
	public class LayoutGroupUGUI : MonoBehaviour
	{
		[SerializeField]
		private GameObject m_ItemTemplate;

		void Awake()
		{
			m_ItemTemplate.SetActive(false);
		}

		public GameObject CreateItem()
		{
			GameObject go = Instantiate(m_ItemTemplate, transform);
			go.name = "Item" + (transform.childCount - 2);
			go.SetActive(true);
			return go;
		}
	}
}
