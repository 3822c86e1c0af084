/*
 * Records which types, optionally narrowed to named ranges, a cached entry depends on, so a cache
 * can test each entry against a type and range when evicting.
 */
using System;
using core.util;

namespace core.db
{
    public class CacheDependency
    {
        protected Hashtree<Type, string, bool> m_Dependencies;

        public CacheDependency()
        {
            m_Dependencies = new Hashtree<Type, string, bool>();
        }
        public CacheDependency(Type type)
            : this()
        {
            Add(type);
        }
        public CacheDependency(Type type, string range)
            : this()
        {
            Add(type, range);
        }
        public CacheDependency Add(Type type)
        {
            // A type added without a range is stored under the empty-string range key.
            m_Dependencies[type, string.Empty] = true;
            return this;
        }
        public CacheDependency Add(Type type, string range)
        {
            // An empty or null range is rejected because the empty key is the one Add(type) uses
            // for the whole type.
            if (range == null || range == string.Empty) SISystemException.Raise(new ArgumentNullException());
            m_Dependencies[type, range] = true;
            return this;
        }
        public bool Check(Type type)
        {
            return !(m_Dependencies[type] == null);
        }
        public bool Check(Type type, string range)
        {
            // With no range, this does the same type-level lookup as Check(type); with a range, it
            // matches only that exact type and range pair.
            if (range == string.Empty || range == null) return !(m_Dependencies[type] == null);
            else return m_Dependencies.ContainsKey(type, range);
        }
    }
}
