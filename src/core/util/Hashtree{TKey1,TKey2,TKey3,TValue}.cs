/*
 * Maps three keys to a value as a tree, where the first key selects a two-key Hashtree branch that
 * holds the rest. Branches are created on the first write and take over the ordered flag, which
 * picks OrderedDictionary or Dictionary at every level. The tree also converts to and from nested
 * object arrays for view state. Element 0 is the ordered flag, followed by pairs of a key and its
 * branch's data in the two-key format.
 */
using System.Collections.Generic;

namespace core.util {

	public class Hashtree<TKey1, TKey2, TKey3, TValue> : web.IViewStateSerializable {

		protected IDictionary<TKey1, Hashtree<TKey2, TKey3, TValue>> m_Root = null;

		protected bool m_Ordered = false;

		public Hashtree(bool ordered) {
			m_Ordered = ordered;
			InitRoot();
		}

		public Hashtree(): this(false) {}

		protected void InitRoot() {
			if (m_Ordered) m_Root = new OrderedDictionary<TKey1, Hashtree<TKey2, TKey3, TValue>>();
			else m_Root = new Dictionary<TKey1, Hashtree<TKey2, TKey3, TValue>>();
		}

		/// <summary>
		/// Rebuilds the tree from GetSerializationData output, and null leaves an empty unordered
		/// tree. The root is created again after the flag is read so that its dictionary type
		/// matches.
		/// </summary>
		public Hashtree(object[] data) : this() {
			if (data == null) return;
			m_Ordered = (bool)data[0];
			InitRoot();
			for (int i = 1; i < data.Length; i += 2) m_Root[(TKey1)data[i]] = new Hashtree<TKey2, TKey3, TValue>(data[i + 1] as object[]);
		}

		public object[] GetSerializationData() {
			object[] data = new object[m_Root.Count * 2 + 1];
			data[0] = m_Ordered;
			int i = 1;
			foreach (TKey1 o in m_Root.Keys) {
				data[i++] = o;
				data[i++] = m_Root[o].GetSerializationData();
			}
			return data;
		}

		public void Clear() {
			m_Root.Clear();
		}

		public ICollection<TKey1> RootKeys => m_Root.Keys;

		public TValue this[TKey1 key1, TKey2 key2, TKey3 key3] {
			// A missing first key returns default(TValue) instead of throwing.
			get => ( m_Root.ContainsKey(key1) ) ? m_Root[key1][key2, key3] : default(TValue);
			set { 
				if ( !m_Root.ContainsKey(key1) ) m_Root[key1] = new Hashtree<TKey2, TKey3, TValue>(m_Ordered);
				m_Root[key1][key2, key3] = value;
			}
		}

		/// <summary>
		/// Returns null for an unknown first key; the branch returned is live, so changes made to
		/// it change this tree.
		/// </summary>
		public Hashtree<TKey2, TKey3, TValue> this[TKey1 key1] {
			get {
				Hashtree<TKey2, TKey3, TValue> branch = null;
				if ( m_Root.ContainsKey(key1) ) branch = m_Root[key1];
				return branch;
			}
		}

		public TValue Remove(TKey1 key1, TKey2 key2, TKey3 key3) {
			TValue value = default(TValue);
			if ( m_Root.ContainsKey(key1) ) {
				Hashtree<TKey2, TKey3, TValue> branch = m_Root[key1];
				value = branch[key2, key3];
				branch.Remove(key2, key3);
				// An emptied branch is dropped, so RootKeys lists only first keys that still hold
				// values.
				if ( branch.RootKeys.Count == 0 ) m_Root.Remove(key1);
			}
			return value;
		}

		public Hashtree<TKey2, TKey3, TValue> Remove(TKey1 key1) {
			Hashtree<TKey2, TKey3, TValue> branch = null;
			if ( m_Root.ContainsKey(key1) ) branch = m_Root[key1];
			m_Root.Remove(key1);
			return branch;
		}

		public bool ContainsKey(TKey1 key1, TKey2 key2, TKey3 key3) {
			if ( m_Root.ContainsKey(key1) ) {
				return m_Root[key1].ContainsKey(key2, key3);
			}
			else return false;
		}
	}
}
