/*
 * Read-only input values indexed by a function direction and a point data type together.
 */
using db.table;

namespace madam.selection
{
    public interface ISetpointInput
    {
        double this[FunctionDirection dir, FunctionPointDataType type]
        {
            get;
        }
    }
}
