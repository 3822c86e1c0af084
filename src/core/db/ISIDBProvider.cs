/*
 * Exposes an SIDB through DB, and can be disposed to release it.
 */
using System;

namespace core.db
{
    public interface ISIDBProvider : IDisposable
    {
        SIDB DB
        {get;}
    }
}
