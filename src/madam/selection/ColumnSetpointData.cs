/*
 * Pairs a function direction with a data type to identify which set-point value a report column
 * shows. The operators compare either both fields or just one of them; the fan subclass fixes the
 * direction to Fan.
 */
using System;
using db.table;

namespace madam.selection
{
    public class ColumnSetpointData
    {
        public readonly FunctionDirection Direction;
        public readonly FunctionPointDataType Type;

        private ColumnSetpointData()
        {
        }

        public ColumnSetpointData(FunctionDirection direction, FunctionPointDataType type)
        {
            Direction = direction;
            Type = type;
        }

        #region Operators

        /// <summary>
        /// Both operands are dereferenced, so comparing a null instance throws
        /// NullReferenceException instead of returning a result.
        /// </summary>
        public static bool operator ==(ColumnSetpointData a, ColumnSetpointData b)
        {
            return a.Direction == b.Direction && a.Type == b.Type;
        }

        public static bool operator !=(ColumnSetpointData a, ColumnSetpointData b)
        {
            return a.Direction != b.Direction || a.Type != b.Type;
        }

        /// <summary>
        /// Matches on direction only, whatever the Type, so an instance equals a FunctionDirection
        /// whenever their directions agree.
        /// </summary>
        public static bool operator ==(ColumnSetpointData a, FunctionDirection b)
        {
            return a.Direction == b;
        }

        public static bool operator !=(ColumnSetpointData a, FunctionDirection b)
        {
            return a.Direction != b;
        }

        /// <summary>
        /// Matches on data type only, whatever the Direction.
        /// </summary>
        public static bool operator ==(ColumnSetpointData a, FunctionPointDataType b)
        {
            return a.Type == b;
        }

        public static bool operator !=(ColumnSetpointData a, FunctionPointDataType b)
        {
            return a.Type != b;
        }

        #endregion
    }

    public class FanColumnSetpointData : ColumnSetpointData
    {
        public FanColumnSetpointData(FunctionPointDataType type)
            : base(FunctionDirection.Fan, type)
        {
        }
    }
}
