/*
 * Keeps a static, lock-guarded dictionary of cached data keyed by string and reached through a
 * lazily built singleton. GetQueryKey turns query text into a key, Insert stores data with a
 * CacheDependency, and Query returns it. Dump evicts entries whose dependency matches a type and
 * range. Every read refreshes an entry's last access time, and CacheCleanup compares that time
 * with TTL. While On is false, every operation returns null, does nothing or returns an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace core.db
{
    /// <summary>
    /// Very basic DB Caching class
    /// Initial purposes are to serve static content such as language dictionaries
    /// </summary>
    public class DBCache
    {
        /// <summary>
        /// Query, Insert, Dump and ToString all check this flag first.
        /// </summary>
        protected bool On = false;
        /// <summary>
        /// Measured in minutes, because CacheCleanup compares it with TotalMinutes: an entry idle
        /// for 25 minutes is removed, and one idle for 15 is kept.
        /// </summary>
        protected double TTL = 20;
        /// <summary>
        /// Because this is static, every instance shares it, and it also serves as the lock object.
        /// </summary>
        static protected Dictionary<String, CacheObject> m_CachedObjects
           = new Dictionary<string, CacheObject>();
        
        protected static DBCache m_Instance;
        public static DBCache Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = (DBCache)core.system.ObjectFactory.Construct(typeof(DBCache));
                }
                return m_Instance;
            }
        }           
        
        /// <summary>
        /// Normalizes the specified SQL query so that equal queries give identical Hash values
        /// </summary>
        public string GetQueryKey(string query){
            // Example: "SELECT * FROM [Items] WHERE id=1" becomes "select * from  items  where
            // id=1", because each bracket and each whitespace run becomes one space. A null query
            // throws from ToLower.
            string key = query.ToLower();
            key = Regex.Replace(key, @"\[|\]|\s+", " ");
            return key;
        }        

        /// <summary>
        /// CacheObject housekeeping
        /// </summary>
        protected void CacheCleanup(){
            lock (m_CachedObjects)
            {
                // Expired keys are gathered first, because removing from a Dictionary while
                // enumerating its Keys throws InvalidOperationException.
                List<string> bin = new List<string>();
                DateTime now = DateTime.Now;
                foreach (string key in m_CachedObjects.Keys)
                {
                    if (now.Subtract(m_CachedObjects[key].LastAccess).TotalMinutes > TTL) bin.Add(key);
                }
                foreach (string key in bin){
                    m_CachedObjects.Remove(key);
                }
            }
        }

        public object Query(string key){
            if (!On) return null;
            lock (m_CachedObjects)
            {
                if (m_CachedObjects.ContainsKey(key))
                {
                    CacheObject c = m_CachedObjects[key];
                    // Each hit refreshes LastAccess, so entries that are used often survive
                    // cleanup. A miss and a stored null both return null.
                    c.LastAccess = DateTime.Now;
                    return c.Data;
                }
                else
                {
                    return null;
                }
            }
        }

        public virtual void Insert(string key, object data, CacheDependency dependency){
            if (!On) return;
            lock (m_CachedObjects)
            {
                // The indexer replaces any existing entry for the key, which also resets its
                // access time.
                m_CachedObjects[key] = new CacheObject(data, dependency);
            }
        }        

        public void Dump(Type type){
            // The empty range makes Check fall back to the type-level match.
            Dump(type, string.Empty);
        }
        
        public void Dump(Type type, string range){
            if (!On) return;
            lock (m_CachedObjects)
            {
                List<string> keys = new List<string>();
                foreach (string key in m_CachedObjects.Keys)
                {
                    // Matching keys are collected and then removed after the loop, for the same
                    // enumeration reason as in CacheCleanup.
                    if (m_CachedObjects[key].Dependency.Check(type, range)) keys.Add(key);
                }

                foreach (string key in keys)
                {
                    m_CachedObjects.Remove(key);
                }
            }
        }

        public override string ToString()
        {
            string res = string.Empty;
            if (!On) return res;
            lock (m_CachedObjects)
            {
                foreach (string key in m_CachedObjects.Keys)
                {
                    res += key + ": ";
                    res += m_CachedObjects[key].LastAccess + ", ";
                    res += m_CachedObjects[key].Data + ";\n";
                }
            }

            return res;
        }
    }
}
