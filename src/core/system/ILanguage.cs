namespace core.system
{
    /// <summary>
    /// Description of the implemented methods and signals
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        /// Returns false when no language with this id is loaded.
        /// </summary>
        bool Load(int id);
        
        int id { get;}

        string name{get;}
    }
}
