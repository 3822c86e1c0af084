using System;
using System.Collections;

namespace core.util
{
	[Obsolete]
	public class Hashtree
	{
		#region Members

        protected OrderedHashtable m_Root = null;
		
		/// <summary>
		/// Returns the root hash table keys
		/// </summary>
		public IList RootKeys
		{
			get{return m_Root.Keys;}
		}
		
		/// <summary>
		/// Returns the root hash table values
		/// </summary>
		public IList RootValues
		{
			get{return m_Root.Values;}
		}

		#endregion

		public Hashtree()
		{
            m_Root = new OrderedHashtable();
		}

		/// <summary>
		/// Instead of copying the supplied tree attaches itself to the source tree structure
		/// </summary>
		public void AttachTo(Hashtree source)
		{
			// Both trees then share one root, so changes through either show in the other.
			this.m_Root = source.m_Root;
		}

        public void Clear() 
        {
            m_Root.Clear();
        }

		/// <summary>
		/// Sets the object value to the specified key path
		/// </summary>
		/// <param name="obj">data object</param>
		/// <param name="keys">keys path</param>
		public void Set(object obj, params object[] keys)
		{
			OrderedHashtable current = m_Root;
			// Every key except the last names a nested table, created when missing; the last key
			// holds the value.
			for(int i=0;i<keys.Length-1;i++)
			{
				if (current[keys[i]]==null)current[keys[i]]=new OrderedHashtable();
				current = (OrderedHashtable)current[keys[i]];
			}
			// An empty key path makes keys.Length − 1 equal −1 and throws
			// IndexOutOfRangeException.
			current[keys[keys.Length-1]]=obj;
		}
		
		/// <summary>
		/// Gets the object value of the specified key path
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public object Get(params object[] keys)
		{
			OrderedHashtable current = m_Root;
			for(int i=0;i<keys.Length-1;i++)
			{
				if (current[keys[i]]==null) return null;
				current = (OrderedHashtable)current[keys[i]];
			}
			return current[keys[keys.Length-1]];
		}
		
		/// <summary>
		/// Gets the specified subtree branch
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public Hashtree GetBranch(params object[] keys)
		{
			OrderedHashtable current = m_Root;
			for(int i=0;i<keys.Length;i++)
			{
				// Unlike Get, every key here names a table, and the returned tree shares that
				// table rather than copying it.
				if (current[keys[i]]==null) return null;
				current = (OrderedHashtable)current[keys[i]];
			}
			Hashtree retval = new Hashtree();
			retval.m_Root = current;
			return retval;
		}
		
		/// <summary>
		/// Removes the object at the specified keypath
		/// </summary>
		/// <param name="keys">keypath</param>
		public object Remove(params object[] keys)
		{
			OrderedHashtable current = m_Root;
			for (int i=0;i<keys.Length-1;i++)
			{
				if (current[keys[i]]==null) return null;
				current = (OrderedHashtable)current[keys[i]];
			}
			return current.Remove(keys[keys.Length-1]);
		}
		
		/// <summary>
		/// Determines whether the object with the specified keypath exists
		/// </summary>
		public bool Contains(params object[] keys)
		{
			OrderedHashtable current = m_Root;
			for(int i=0;i<keys.Length-1;i++)
			{
				if (current[keys[i]]==null) return false;
				current = (OrderedHashtable)current[keys[i]];
			}
			// A key stored with a null value is reported as missing.
			return current[keys[keys.Length-1]]!=null;
		}
	}
}
