/*
 * One function point that holds numeric values keyed by FunctionPointDataType and acoustic data
 * keyed by AcuType, along with its type, source, curves and custom data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using madam.db.table;
using core.res;

namespace madam.selection
{
    public interface ISetpoint
    {
        double this[FunctionPointDataType type]
        {
            get;
            set;
        }
        /// <summary>
        /// The global:: prefix is needed because, inside madam, a bare db.table would resolve to
        /// madam.db.table, which does not define AcuType.
        /// </summary>
        T_function_acoustic this[global::db.table.AcuType type]
        {
            get;
            set;
        }
        bool HasData(FunctionPointDataType type);
        ICollection<SetpointCurveInfo> Curves { get; }
        FunctionPointType Type { get; set; }
        FunctionPointSource Source { get; set; }
        ICollection<SetpointCustom> CustomData { get; }
        IGUIText CustomDataName { get; }
    }
}
