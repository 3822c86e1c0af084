/*
 * Combines application context, disposal, GUI text resolution, database access and unit conversion
 * into one context, and adds the current product range id.
 */
using System;
using core.application;
using core.db;
using core.util;
using core.web;
using core.res;

namespace madam.application
{
    public interface IMadamApplicationContext : IApplicationContext, IDisposable, IGUITextResolver, ISIDBProvider, IUnitConverterProvider
    {
        int ProductRangeId { get; }
    }
}
