/*
 * A cacheable object with a lifetime in seconds, initialized from a list of keys, that reports a
 * Type through SpoofType.
 */
using System;

namespace core.web.cache
{
    public interface ICachedObject
    {
        int CacheTTLSeconds { get;}

        void Initialize(params object[] keys);
        
        Type SpoofType{get;}
        
    }
}
