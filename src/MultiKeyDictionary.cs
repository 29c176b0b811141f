/*
 * Maps each first key to an inner dictionary keyed by a second key, giving a two-level lookup.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>> {
	public MultiKeyDictionary() {}

	public new Dictionary<T2, T3> this[T1 key]  {
		get {
			// Reading a missing first key adds an empty inner dictionary and returns it.
			if (!ContainsKey(key)) {
				Add(key, new Dictionary<T2, T3>());
			}
			Dictionary<T2, T3> item;
			TryGetValue(key, out item);
			return item;    
		}
	}

	public bool ContainsKey(T1 key1, T2 key2) {
		Dictionary<T2, T3> item;
		TryGetValue(key1, out item);
		if (item == null) {
			return false;
		}
		return item.ContainsKey(key2);
	}
}
