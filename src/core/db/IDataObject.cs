/*
 * Lets a data object fill its own fields from the current row of an IDataReader.
 */
using System.Data;

namespace core.db
{
    public interface IDataObject
    {
        void Read(IDataReader reader);
    }
}
