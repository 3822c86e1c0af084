/*
 * Holds one cached value, the dependency used to evict it, and its last access time, which starts
 * at construction.
 */
using System;

namespace core.db
{
    public class CacheObject
    {
        internal DateTime LastAccess;
        internal object Data;
        internal CacheDependency Dependency;
        
        internal CacheObject(object data, CacheDependency dependency){
            Data = data;
            Dependency = dependency;
            LastAccess = DateTime.Now;
        }
    }
}
