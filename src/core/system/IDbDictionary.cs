/*
 * One dictionary row, holding an id, a language and its text, that reads itself from a data
 * reader.
 */
using core.db;

namespace core.system
{
    public interface IDbDictionary: IDataObject
    {
        int id {get;}
        int lang{get;}
        string text{get;}
        
    }
}
