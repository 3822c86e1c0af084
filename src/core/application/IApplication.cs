/*
 * Declares what a host application exposes: root paths for the application, resources and files,
 * unit and GUI text managers, web and custom configuration, an event log, and a factory that
 * creates database providers.
 */
using System.Collections.Specialized;
using core.web;



namespace core.application
{
    using core.db;
    using core.res;
    using core.system;
    using core.util;

    /// <summary>
    /// Application information and methods
    /// </summary>
    public interface IApplication
    {
        string AbsoluteRoot{get;}        

        ISIDBProvider CreateDBProvider();        

        UnitManager UnitManager{get;}

        string ResourceRoot { get;}

        GUITextManager GUITextManager { get; }

        NameValueCollection WebConfigSettings { get;  }

        XmlConfigEntry CustomConfig { get; }

        string FileRoot { get; }
        
        EventLog EventLog{get;}

    }
}
