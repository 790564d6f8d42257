using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Values grouped by key, keys kept in ascending order; a key may be added many times.
/// </summary>
public class MultiSortedDictionary<TKey, TValue>
{
	private SortedDictionary<TKey, List<TValue>> m_mapData = new SortedDictionary<TKey, List<TValue>>();

	public void Add(TKey key, TValue value)
	{
		List<TValue> list;
		if (!m_mapData.TryGetValue(key, out list))
		{
			list = new List<TValue>();
			m_mapData.Add(key, list);
		}
		list.Add(value);
	}

	// One List<TValue> per key, in ascending key order; each list keeps the order of adding.
	public ArrayList GetList()
	{
		return new ArrayList(m_mapData.Values);
	}
}
