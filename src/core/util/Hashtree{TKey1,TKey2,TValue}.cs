/*
 * Maps a pair of keys to a value through a dictionary of dictionaries. The inner dictionary for a
 * first key is created on its first write and removed when its last entry is removed. The ordered
 * flag chooses OrderedDictionary or Dictionary at both levels, through InitRoot and the
 * overridable CreateBranch. GetSerializationData and the object-array constructor convert the tree
 * to nested arrays and back for view state. Values that are themselves IViewStateSerializable are
 * stored as their own data and rebuilt through their object[] constructor.
 */
using System.Collections.Generic;

namespace core.util {

	public class Hashtree<TKey1, TKey2, TValue>: web.IViewStateSerializable {

		protected IDictionary<TKey1, IDictionary<TKey2, TValue>> m_Root = null;

		protected bool m_Ordered = false;

		/// <summary>
		/// Expects the layout written by GetSerializationData: [ordered, key1, [key2, value, key2,
		/// value, ...], key1, ...]. For example, an unordered {1: {2: "a"}} is stored as [false, 1,
		/// [2, "a"]].
		/// </summary>
		public Hashtree(object[] data) : this() {
			if (data == null) return;
			bool isIVS = typeof(web.IViewStateSerializable).IsAssignableFrom(typeof(TValue));
			System.Reflection.ConstructorInfo c = null;
			// Serializable values are rebuilt by reflection, so TValue needs a public constructor
			// that takes object[].
			if (isIVS) c = typeof(TValue).GetConstructor(new System.Type[] { typeof(object[]) });
			m_Ordered = (bool)data[0];
			// InitRoot runs again after the flag is read, because the call through this() built a
			// root of the unordered kind.
			InitRoot();
			for (int i = 1; i < data.Length; i += 2) {
				IDictionary<TKey2, TValue> dict = CreateBranch();
				m_Root[(TKey1)data[i]] = dict;
				object[] items = (object[])data[i + 1];
				for (int j = 0; j < items.Length; j += 2) {
					object o = items[j + 1];
					if (isIVS) o = c.Invoke(new object[] { o });
					dict[(TKey2)items[j]] = (TValue)o;
				}
			}
		}

		public object[] GetSerializationData() {
			bool isIVS = typeof(web.IViewStateSerializable).IsAssignableFrom(typeof(TValue));
			object[] data = new object[m_Root.Count * 2 + 1];
			data[0] = m_Ordered;
			int i = 1;
			foreach (TKey1 o1 in m_Root.Keys) {
				data[i++] = o1;
				IDictionary<TKey2, TValue> dict = m_Root[o1];
				object[] items = new object[dict.Count * 2];
				data[i++] = items;
				int j = 0;
				foreach (TKey2 o2 in dict.Keys) {
					items[j++] = o2;
					object o = dict[o2];
					if (isIVS) o = (o as web.IViewStateSerializable).GetSerializationData();
					items[j++] = o;
				}
			}
			return data;
		}


		public Hashtree(bool ordered) {
			m_Ordered = ordered;
			InitRoot();
		}

		public Hashtree(): this(false) {}

		protected void InitRoot() {
			if (m_Ordered) m_Root = new OrderedDictionary<TKey1, IDictionary<TKey2, TValue>>();
			else m_Root = new Dictionary<TKey1, IDictionary<TKey2, TValue>>();
		}

		protected virtual IDictionary<TKey2, TValue> CreateBranch() {
			if (m_Ordered) return new OrderedDictionary<TKey2, TValue>();
			else return new Dictionary<TKey2, TValue>(); 
		}

		public void Clear() {
			m_Root.Clear();
		}

		public ICollection<TKey1> RootKeys => m_Root.Keys;

		public TValue this[TKey1 key1, TKey2 key2] {
			get {
				TValue value = default(TValue);
				// A missing first key returns default(TValue) without touching any branch.
				if ( m_Root.ContainsKey(key1) ) m_Root[key1].TryGetValue(key2, out value);
				return value;
			}
			set { 
				if ( !m_Root.ContainsKey(key1) ) {
					m_Root[key1] = CreateBranch();
				}
				m_Root[key1][key2] = value;
			}
		}

		/// <summary>
		/// Returns the live inner dictionary or null; writes made through it skip the empty-branch
		/// cleanup that Remove does.
		/// </summary>
		public IDictionary<TKey2, TValue> this[TKey1 key1] {
			get {
				IDictionary<TKey2, TValue> branch = null;
				if ( m_Root.ContainsKey(key1) ) branch = m_Root[key1];
				return branch;
			}
		}

		/// <summary>
		/// Returns the removed value, or default(TValue) if the pair was absent; a branch left
		/// empty is dropped even when key2 was not found.
		/// </summary>
		public TValue Remove(TKey1 key1, TKey2 key2) {
			TValue value = default(TValue);
			if ( m_Root.ContainsKey(key1) ) {
				IDictionary<TKey2, TValue> branch = m_Root[key1];
				if ( branch.ContainsKey(key2) ) { 
					value = branch[key2];
					branch.Remove(key2);
				}
				if ( branch.Count == 0 ) m_Root.Remove(key1);
			}
			return value;
		}

		public IDictionary<TKey2, TValue> Remove(TKey1 key1) {
			IDictionary<TKey2, TValue> branch = null;
			if ( m_Root.ContainsKey(key1) ) branch = m_Root[key1];
			m_Root.Remove(key1);
			return branch;
		}

		public bool ContainsKey(TKey1 key1, TKey2 key2) {
			if ( m_Root.ContainsKey(key1) ) {
				return m_Root[key1].ContainsKey(key2);
			}
			else return false;
		}
	}
}
