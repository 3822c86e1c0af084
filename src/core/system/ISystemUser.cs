/*
 * A system user who can log in with a login and password, load by a filter string and save changes
 * through Update. It exposes a content language, access grants and a database provider.
 */
using System;
using core.db;

namespace core.system
{
    public interface ISystemUser
    {
        void Update();
        
        ISIDBProvider DBProvider{get;set;}
        
        int content_lang{get;set;}

        DateTime last_login
        {
            set;
        }

        int id{get;}

        string Name{get;}

        string login{get;}

        bool LoadOnWhere(string filter);

        core.util.Hashtree AccessGrants { get; }

        bool Login(string login, string pass);
    }
}
