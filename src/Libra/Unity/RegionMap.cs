/*
 * Maps inclusive float ranges to objects and finds the object whose range holds a value by linear
 * scan.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Libra.Unity
{
    public class RegionMap
    {
		private Dictionary<Vector2, object> m_Dic = new Dictionary<Vector2, object>();
        
		public RegionMap()
		{

		}

		public void AddRegion(float min, float max, object obj)
		{
			float minValue = Mathf.Min(min, max);
			float maxValue = Mathf.Max(min, max);
			// Add throws if the same range is added twice; reversed bounds are swapped first.
			m_Dic.Add(new Vector2(minValue, maxValue), obj);
		}

		public object GetObject(float value)
		{
			foreach (var pair in m_Dic)
			{
				Vector2 region = pair.Key;
				object obj = pair.Value;
				if (value >= region.x && value <= region.y)
				{
					return obj;
				}
			}

			return null;
		}
	}
}
