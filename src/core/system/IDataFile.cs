/*
 * Describes a stored file by id, name, MIME type, size and path. It can load itself by id or from
 * its current fields, or return the files matching a name and size.
 */
using core.util;
using core.db;

namespace core.system
{
    public interface IDataFile
    {
        int FileId { get; set; }

        string FileName { get; set; }

        string MIME { get; set; }

        int Size { get; set; }

        string AbsolutePath{get;}

        bool Load(int id);
        
        bool Load();
        
        IDataFile[] Load(string name, int size);
    }
}
