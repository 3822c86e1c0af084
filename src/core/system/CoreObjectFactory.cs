/*
 * Abstract factory with no state. Subclasses create data files, units and languages from a
 * database provider, and unit providers and unit converters from an application context.
 */
using core.application;
using core.db;
using core.util;

namespace core.system {
    public abstract class CoreObjectFactory {
        public abstract IDataFile CreateFile(ISIDBProvider provider);

        public abstract IUnit CreateUnit(ISIDBProvider provider);

        public abstract IUnitProvider CreateUnitProvider(IApplicationContext context);

        public abstract ILanguage CreateLanguage(ISIDBProvider provider);

        public abstract SIUnitConverter CreateUnitConverter(IApplicationContext context);
    }
}
