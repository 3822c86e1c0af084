/*
 * Keeps key/value pairs in the order they were added, using two parallel lists where index i in
 * each holds one pair. Lookups scan the key list with IndexOf, so finding a key takes time in
 * proportion to Count. Besides the dictionary interface, it offers access, insertion and removal
 * by position. It can be saved and restored in two ways: as a flat object array for view state, or
 * through binary serialization of both lists.
 */
using System.Collections.Generic;

namespace core.util
{
	[System.Serializable]
	public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>, System.Runtime.Serialization.ISerializable, core.web.IViewStateSerializable
	{
		/// <summary>
		/// Parallel to m_keys: every change to one list is made to the other at the same index, so
		/// pairs stay aligned.
		/// </summary>
		private List<TValue> m_items = null;
		private List<TKey> m_keys = null;

		public OrderedDictionary()
		{
			m_items = new List<TValue>();
			m_keys = new List<TKey>();
		}
		
		public OrderedDictionary(IDictionary<TKey, TValue> source)
			: this()
		{
			foreach (TKey key in source.Keys)
				this[key] = source[key];
		}

		/// <summary>
		/// Rebuilds the pairs from the flat array that GetSerializationData produces, with keys at
		/// even indexes and values at odd ones.
		/// </summary>
		public OrderedDictionary(object[] data)
			: this()
		{
			if (data == null) return ;
			
			bool useSerializer = typeof(core.web.IViewStateSerializable).IsAssignableFrom(typeof(TValue));
			System.Reflection.ConstructorInfo ctor = null;
			if (useSerializer)
				ctor = typeof(TValue).GetConstructor(new System.Type[]{typeof(object[])});
			
			// For example, [k0, v0, k1, v1] has Length 4 and gives two pairs. When TValue is
			// view-state serializable, each stored value is an object[] and is turned back into a
			// TValue through TValue's constructor that takes an object[].
			for (int i = 0; i < data.Length; i += 2)
			{
				m_keys.Add((TKey)data[i]);
				object d = data[i + 1];
				if (useSerializer)
					d = ctor.Invoke(new object[]{d});
				m_items.Add((TValue)d);
			}
		}

		#region IDictionary Members

		/// <summary>
		/// Appends the pair to the end of both lists. A null key throws before either list is
		/// changed.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			if (key == null) throw new System.ArgumentNullException();
			m_keys.Add(key);
			m_items.Add(value);
		}

		public bool ContainsKey(TKey key)
		{
			if (key == null) throw new System.ArgumentNullException();
			return m_keys.Contains(key);
		}

		public IList<TKey> Keys
		{
			get { return m_keys; }
		}

		System.Collections.Generic.ICollection<TKey> System.Collections.Generic.IDictionary<TKey, TValue>.Keys
		{
			get { return m_keys; }
		}

		/// <summary>
		/// Finds the index in the key list, then removes that index from both lists so the
		/// remaining pairs stay aligned.
		/// </summary>
		public bool Remove(TKey key)
		{
			int idx = m_keys.IndexOf(key);
			if (idx >= 0)
			{
				m_items.RemoveAt(idx);
				m_keys.RemoveAt(idx);
				return true;
			}
			return false;
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			int idx = m_keys.IndexOf(key);
			if (idx >= 0)
				value = m_items[idx];
			else
				value = default(TValue);

			return idx >= 0;
		}

		public IList<TValue> Values
		{
			get { return m_items; }
		}

		System.Collections.Generic.ICollection<TValue> System.Collections.Generic.IDictionary<TKey, TValue>.Values
		{
			get { return m_items; }
		}

		/// <summary>
		/// Setting an existing key replaces its value in place and keeps its position. Setting a
		/// new key adds it at the end through Add.
		/// </summary>
		public TValue this[TKey key]
		{
			get
			{
				int idx = m_keys.IndexOf(key);
				if (idx >= 0)
					return m_items[idx];
				else
					throw new System.Collections.Generic.KeyNotFoundException();
			}
			set
			{
				int idx = m_keys.IndexOf(key);
				if (idx >= 0)
					m_items[idx] = value;
				else
					Add(key, value);
			}
		}

		#endregion

		#region ICollection<KeyValuePair<TKey,TValue>> Members

		public void Add(System.Collections.Generic.KeyValuePair<TKey, TValue> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			m_keys.Clear();
			m_items.Clear();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			TValue value;
			return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			if (array == null) throw new System.ArgumentNullException();
			if (arrayIndex < 0) throw new System.ArgumentOutOfRangeException();
			// The pairs must fit after arrayIndex. For example, with Length 5 and arrayIndex 2,
			// three pairs fit (2+3=5) but four throw.
			if (array.Rank > 1 || arrayIndex >= array.Length || arrayIndex + m_items.Count > array.Length) throw new System.ArgumentException();

			for (int i = 0; i < m_items.Count; i++)
				array[i + arrayIndex] = new KeyValuePair<TKey, TValue>(m_keys[i], m_items[i]);
		}
		
		public int Count
		{
			get { return m_items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			return Remove(item.Key);
		}

		#endregion

		#region IEnumerable<KeyValuePair<TKey,TValue>> Members

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			for (int i = 0; i < m_items.Count; i++)
				yield return new KeyValuePair<TKey, TValue>(m_keys[i], m_items[i]);
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)m_keys).GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Inserts a pair at a certain index. 
		/// </summary>
		public void Insert(int index, TKey key, TValue value)
		{
			m_keys.Insert(index, key);
			m_items.Insert(index, value);
		}

		/// <summary>
		/// Reverses both lists so each key stays next to its value.
		/// </summary>
		public void Reverse()
		{
			m_items.Reverse();
			m_keys.Reverse();
		}

		public System.Collections.Generic.KeyValuePair<TKey, TValue> RemoveAt(int index)
		{
			System.Collections.Generic.KeyValuePair<TKey, TValue> result = new System.Collections.Generic.KeyValuePair<TKey, TValue>(m_keys[index], m_items[index]);
			m_items.RemoveAt(index);
			m_keys.RemoveAt(index);
			return result;
		}

		public System.Collections.Generic.KeyValuePair<TKey, TValue> GetAt(int index)
		{
			return new System.Collections.Generic.KeyValuePair<TKey, TValue>(m_keys[index], m_items[index]);
		}

		public TValue GetValueAt(int index)
		{
			return m_items[index];
		}

		public TKey GetKeyAt(int index)
		{
			return m_keys[index];
		}

		#region IViewStateSerializable Members

		/// <summary>
		/// Writes key i to slot 2i and value i to slot 2i+1. Values that are view-state
		/// serializable are replaced by their own nested data, which the object[] constructor
		/// converts back.
		/// </summary>
		public object[] GetSerializationData()
		{
			bool useSerializer = typeof(core.web.IViewStateSerializable).IsAssignableFrom(typeof(TValue));
			object[] result = new object[m_items.Count * 2];
			for (int i = 0; i < m_keys.Count; i++)
			{
				result[i * 2] = m_keys[i];
				object d = m_items[i];
				if (useSerializer)
					d = (d as core.web.IViewStateSerializable).GetSerializationData();
				result[i * 2 + 1] = d;
			}
			return result;
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// The names "1" and "2" must match the ones read in the deserialization constructor below.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("1", m_keys);
			info.AddValue("2", m_items);
		}

		public OrderedDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			m_keys = (List<TKey>)info.GetValue("1", typeof(List<TKey>));
			m_items = (List<TValue>)info.GetValue("2", typeof(List<TValue>));
		}

		#endregion
	}
}
