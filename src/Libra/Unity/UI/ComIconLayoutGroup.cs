using System.Collections.Generic;
using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A list or grid of icons: one cell cloned from the item template per shown IconView. Build
	/// filters the icon data (IsFilter true hides an icon), sorts it, pads it with supplemental
	/// icons up to the minimum count, and routes taps on the data icons to the select handler.
	/// </summary>
	public class ComIconLayoutGroup : MonoBehaviour
	{
		public interface IUpdateHandler
		{
			void UpdateIconView(Dictionary<IconView, ComIcon> dic);
		}

		public interface ISupplementalIcon
		{
			int GetMinIconCount();

			IconView CreateSupplementalIcon();
		}

		public interface IFilterHandler
		{
			bool IsFilter(IconView iconView);
		}

		public interface ISortHandler
		{
			List<IconView> Sort(List<IconView> list);
		}

		[SerializeField]
		private GameObject m_ItemTemplate;

		private List<IconView> m_IconData = new List<IconView>();
		private readonly List<ComIcon> m_Cells = new List<ComIcon>();
		private readonly Dictionary<IconView, ComIcon> m_DataIcons = new Dictionary<IconView, ComIcon>();
		private ComSelect m_Select;
		private IUpdateHandler m_Update;
		private ISupplementalIcon m_Supplemental;
		private IFilterHandler m_Filter;
		private ISortHandler m_Sort;

		/// <summary>
		/// The data icons shown by the last Build, in their order, without the supplemental ones.
		/// </summary>
		public List<IconView> sortedIconViewList = new List<IconView>();

		void Awake()
		{
			if (m_ItemTemplate != null && m_ItemTemplate.transform.parent == transform)
			{
				m_ItemTemplate.SetActive(false);
			}
		}

		public void SetIconData(List<IconView> iconData)
		{
			m_IconData = iconData;
		}

		public void SetSelectHandler(ComSelect select)
		{
			m_Select = select;
		}

		public void SetUpdateHandler(IUpdateHandler handler)
		{
			m_Update = handler;
		}

		public void SetSupplementalIcon(ISupplementalIcon supplemental)
		{
			m_Supplemental = supplemental;
		}

		public void SetFilterHandler(IFilterHandler filter)
		{
			m_Filter = filter;
		}

		public void SetSortHandler(ISortHandler sort)
		{
			m_Sort = sort;
		}

		/// <summary>
		/// The items are named Item0, Item1... in the order they are made.
		/// </summary>
		public GameObject CreateItem()
		{
			int index = m_ItemTemplate.transform.parent == transform ? transform.childCount - 1 : transform.childCount;
			GameObject go = Instantiate(m_ItemTemplate, transform);
			go.name = "Item" + index;
			go.SetActive(true);
			return go;
		}

		/// <summary>
		/// With goCompare the cells already built are reused for the new icons, otherwise all are
		/// made afresh; with update the update and select handlers redraw the icons afterwards.
		/// </summary>
		public void Build(bool update = true, bool goCompare = true)
		{
			List<IconView> shown = new List<IconView>();
			foreach (IconView view in m_IconData)
			{
				if (m_Filter == null || !m_Filter.IsFilter(view))
				{
					shown.Add(view);
				}
			}
			if (m_Sort != null)
			{
				shown = m_Sort.Sort(shown);
			}
			sortedIconViewList = shown;
			List<IconView> cells = new List<IconView>(shown);
			if (m_Supplemental != null)
			{
				while (cells.Count < m_Supplemental.GetMinIconCount())
				{
					cells.Add(m_Supplemental.CreateSupplementalIcon());
				}
			}
			if (!goCompare)
			{
				RemoveCells(0);
			}
			RemoveCells(cells.Count);
			while (m_Cells.Count < cells.Count)
			{
				m_Cells.Add(CreateItem().GetComponent<ComIcon>());
			}
			m_DataIcons.Clear();
			for (int i = 0; i < cells.Count; i++)
			{
				ComIcon cell = m_Cells[i];
				cell.SetupIcon(cells[i]);
				IconView view = i < shown.Count ? cells[i] : null;
				ComTapObject tap = ComTapObject.SetupTouch(cell.gameObject, view != null);
				tap.onTap = go => OnTap(view);
				if (view != null)
				{
					m_DataIcons[view] = cell;
				}
			}
			if (update)
			{
				Flush();
			}
		}

		/// <summary>
		/// Lets the update handler and the select handler redraw the data icons.
		/// </summary>
		public void Flush()
		{
			if (m_Update != null)
			{
				m_Update.UpdateIconView(m_DataIcons);
			}
			if (m_Select != null)
			{
				m_Select.IconRefresh(m_DataIcons);
			}
		}

		private void OnTap(IconView view)
		{
			if (m_Select != null && view != null)
			{
				m_Select.TapIcon(view);
			}
		}

		private void RemoveCells(int keep)
		{
			while (m_Cells.Count > keep)
			{
				ComIcon cell = m_Cells[m_Cells.Count - 1];
				m_Cells.RemoveAt(m_Cells.Count - 1);
				DestroyImmediate(cell.gameObject);
			}
		}
	}
}
