using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Runtime.Serialization;
using core.web;

namespace core.util
{

	/// <summary>
	/// Ordered Hashtable, sorted by keys as they are added to table.
	/// </summary>
	[Serializable]
	[Obsolete]
	public class OrderedHashtable : System.Collections.IDictionary, System.Collections.ICollection, System.Collections.IEnumerable, ISerializable, IViewStateSerializable
	{
		/// <summary>
		/// Two parallel lists where index i of m_keys belongs to index i of m_items; every change
		/// must touch both in step.
		/// </summary>
		private ArrayList m_items	= null;
		private ArrayList m_keys	= null;

		#region contructor methods

		/// <summary>
		/// Initialize empty OrderedHashtable
		/// </summary>
		public OrderedHashtable()	 
		{
			m_items = new ArrayList();
			m_keys = new ArrayList();
		}

		/// <summary>
		/// Initialize with view state data (clone).
		/// </summary>
		/// <param name="viewStateData">View state data</param>
		[Obsolete("Use IViewStateSerializable constructor OrderedHashtable(object[])",false)]
		public OrderedHashtable(object viewStateData) : this()
		{
			if (viewStateData == null)
				return;

			if (!(viewStateData is System.Array))
				throw new Exception("Invalid data type");

			// Expects an object[] of {keys, items} as made by GetViewStateData; another array type
			// makes this cast throw.
			this.m_keys = (ArrayList)((object[])viewStateData)[0];
			this.m_items = (ArrayList)((object[])viewStateData)[1];
		}

		#endregion

		#region IDictionary Members

		System.Collections.ICollection System.Collections.IDictionary.Keys
		{
			get 
			{				
				// Returns the live internal list, so changes made by callers go straight into the
				// table.
				return m_keys;
			}
		}

		System.Collections.ICollection System.Collections.IDictionary.Values
		{
			get 
			{				
				return m_items;
			}
		}

		/// <summary>
		/// Keys in ordered hashtable.
		/// </summary>
		public System.Collections.IList Keys
		{
			get 
			{
				return m_keys;
			}
		}

		/// <summary>
		/// Values in ordered hashtable.
		/// </summary>
		public System.Collections.IList Values
		{
			get 
			{
				return m_items;
			}
		}

		/// <summary>
		/// Get/Set value using Key
		/// </summary>
		/// <param name="Key">Key</param>
		/// <returns>Value</returns>
		public object this[ object Key ]
		{
			get 
			{
				// Lookup is a linear IndexOf using Equals, so each access costs O(n).
				int i = m_keys.IndexOf( Key );
				if(i<0)
				{
					return null;
				}
				else
				{
					return m_items[i];
				}
			}
			set 
			{
				int i = m_keys.IndexOf( Key );
				// An existing key keeps its place when its value changes; only a new key is
				// appended at the end.
				if(i>=0) // Set value
				{
					m_items[i] = value;
				}
				else // Add new data
				{
					Add( Key, value );
				}
			}
		}

		/// <summary>
		/// Add to table (last). Overrides IDictionary.Add
		/// </summary>
		/// <param name="Key">Key</param>
		/// <param name="Value">Value</param>
		public void Add( object Key, object Value )
		{
			// Duplicates are not checked; adding a key twice stores it twice, and lookups and
			// Remove then find only the first one.
			m_keys.Add( Key );
			m_items.Add( Value );
		}

		/// <summary>
		/// Add to table at specified index (zero based).
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="Key">Key</param>
		/// <param name="Value">Value</param>
		public void Insert(int index, object Key, object Value )
		{
			// Index may run from 0 to Count; anything outside throws from ArrayList.
			m_keys.Insert( index, Key );
			m_items.Insert( index, Value );
		}	

		/// <summary>
		/// Remove from hash table using key.
		/// </summary>
		/// <param name="Key">Key</param>
		/// <returns>Value</returns>
		public object Remove( object Key )
		{
			// An unknown key is not an error; null is returned and nothing changes.
			int i = m_keys.IndexOf( Key );
			object value = null;
			if(i>=0)
			{
				value = m_items[i];
				m_items.RemoveAt(i);
				m_keys.RemoveAt(i);
			}
			return value;
		}

		/// <summary>
		/// Remove from hash table using zero based index.
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Value</returns>
		public object RemoveAt( int index  )
		{
			// The value is read first so it can be returned after both lists drop the entry.
			object value = m_items[index];
			m_items.RemoveAt(index);
			m_keys.RemoveAt(index);
			return value;
		}

		/// <summary>
		/// Get value using index (zero based index).
		/// </summary>
		/// <param name="index">index</param>
		/// <returns>value</returns>
		public object GetValueAt( int index )
		{
			return m_items[index];
		}

		/// <summary>
		/// Get key at specified index (zero based),
		/// </summary>
		public object GetKeyAt(int index)
		{
			return m_keys[index];
		}

		/// <summary>
		/// Clear all keys and values
		/// </summary>
		public void Clear()
		{
			m_keys.Clear();
			m_items.Clear();
		}

		/// <summary>
		/// Number of keys/values in hash table.
		/// </summary>
		public int Count
		{
			get { return m_keys.Count; }
		}

		/// <summary>
		/// Get viewstate data to create clone using constructor OrderedHashtable(object viewStateData)
		/// Note: Viewstate work already built on serialization only, no need for this, but 'Hashtable' implements so we continue..
		/// </summary>
		[Obsolete]
		public object GetViewStateData()
		{
			return new object[ ] {m_keys, m_items };
		}

		/// <summary>
		/// Always false. Hashtable can be modiefied
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Get Enumerator. Overrides IDictionary.GetEnumerator
		/// </summary>
		/// <returns>Dictionary enumerator</returns>
		public IDictionaryEnumerator GetEnumerator()
		{
			return new OrderedHashtableEnumerator( this );
		}

		/// <summary>
		/// Get Enumerator. Overrides IEnumerable.GetEnumerator
		/// </summary>
		/// <returns>Keys enumerator</returns>
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Plain foreach walks the keys only, in order, not key/value pairs.
			return this.m_keys.GetEnumerator();
		}

		void System.Collections.IDictionary.Remove( object key )
		{
			this.Remove( key );
		}

		/// <summary>
		/// Check if table contains key,
		/// </summary>
		public bool Contains( object key )
		{
			return m_keys.Contains( key );
		}

		/// <summary>
		/// Determines whether the OrderedHastable contains a fixed size. 
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}


		#endregion

		#region ICollection Members

		/// <summary>
		/// Get a value indicating whether access to the IList is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			get 
			{
				// always returns 'false'
				return m_keys.IsSynchronized;
			}
		}

		/// <summary>
		/// Does nothing; no entries are copied into the array.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
		}

		/// <summary>
		/// Get an object that can be used to synchronize access to the IList.
		/// </summary>
		public object SyncRoot
		{
			get 
			{
				return m_keys.SyncRoot;
			}
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Keys "1" and "2" must match the serialization constructor below.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			//1 keys
			info.AddValue( "1", this.m_keys );

			//2 items
			info.AddValue( "2", this.m_items );

		}

		public OrderedHashtable( SerializationInfo info, StreamingContext context ) 
		{
			// 1 keys
			m_keys = (ArrayList)info.GetValue( "1", typeof(ArrayList));

			//2 items
			m_items = (ArrayList)info.GetValue( "2", typeof(System.Collections.ArrayList));

		}
		#endregion

		#region IViewStateSerializable Members

		/// <summary>
		/// Initialize with database data.
		/// </summary>
		public OrderedHashtable(object[] data)
			: this()
		{ 
			if (data == null)
				return;
			
			// Like the view state constructor, this takes the given lists as they are, so they are
			// shared with the caller.
			this.m_keys = (ArrayList)data[0];
			this.m_items = (ArrayList)data[1];			
		}

		/// -------------------------------------------------------
		/// <summary>
		/// Return data to serialize instance.
		/// </summary>
		/// <returns>Data</returns>
		public object[] GetSerializationData()
		{
			return new object[] { this.m_keys, this.m_items };
		}
		#endregion

	}

}
