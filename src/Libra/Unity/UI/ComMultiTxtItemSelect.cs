using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Picks items with counts: each tap includes one more of the item, up to what the player has;
	/// at most selectLimit different items. With enableReturnToZero a tap on a full item drops it;
	/// an item onCanInclude refuses is never included.
	/// </summary>
	public class ComMultiTxtItemSelect : ComSelect
	{
		/// <summary>
		/// True when buying num of the goods would hold more than the bag can take.
		/// </summary>
		public delegate bool CheckBuyMultipleOverflow(GoodsData goodsData, int num);

		public class DefaultSelectItemView
		{
			public virtual void OnItemSelect(BaseTxtItemData itemData, ComIcon comIcon, int count)
			{
				if (count > 0)
				{
					comIcon.AddSubView(k_SelectKey, new SelectMark(count));
				}
				else
				{
					comIcon.RemoveSubView(k_SelectKey);
				}
			}
		}

		public DefaultSelectItemView selectView = new DefaultSelectItemView();
		public int selectLimit = int.MaxValue;
		public bool enableReturnToZero;
		public UnityAction onIncludeFinish;
		public Func<BaseTxtItemData, bool> onCanInclude;

		private readonly Dictionary<BaseTxtItemData, int> m_Included = new Dictionary<BaseTxtItemData, int>();

		public Dictionary<BaseTxtItemData, int> GetIncludedCount()
		{
			return m_Included;
		}

		protected override void OnInit()
		{
			m_Included.Clear();
		}

		protected override void OnTapIcon(IconView iconView)
		{
			BaseTxtItemData item = (BaseTxtItemData)iconView.obj;
			if (onCanInclude != null && !onCanInclude(item))
			{
				return;
			}
			int count;
			m_Included.TryGetValue(item, out count);
			if (count < item.GetCount() && (count > 0 || m_Included.Count < selectLimit))
			{
				count++;
			}
			else if (count > 0 && enableReturnToZero)
			{
				count = 0;
			}
			else
			{
				return;
			}
			if (count > 0)
			{
				m_Included[item] = count;
			}
			else
			{
				m_Included.Remove(item);
			}
			selectView.OnItemSelect(item, iconView.comIcon, count);
			if (onIncludeFinish != null)
			{
				onIncludeFinish();
			}
		}

		protected override void OnIconRefresh(Dictionary<IconView, ComIcon> dic)
		{
			foreach (KeyValuePair<IconView, ComIcon> pair in dic)
			{
				BaseTxtItemData item = (BaseTxtItemData)pair.Key.obj;
				int count;
				m_Included.TryGetValue(item, out count);
				selectView.OnItemSelect(item, pair.Value, count);
			}
		}
	}
}
