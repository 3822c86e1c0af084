/*
 * Minimal application context for running selection without the full application. Constructing it
 * hands it to `CurrentApplication.SetInstance`. It serves as its own database provider. Each read
 * of `DB` opens a new read-only SQLite connection to a file beside the executing assembly.
 * Language is fixed to English, number formatting is invariant, and text lookups return the id or
 * the resource's `ToString()`. Context members that are not needed throw `NotSupportedException`,
 * so any caller reaching them through this context fails.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using core.db.SQLite;
using core.util;
using db;
using db.table;
using madam.application;
using core;
using core.application;
using core.db;
using core.res;

namespace DalneZa.selection_dll {
    public class SelectionApplication : madam.application.IMadamApplicationContext {
        #region IDisposable Members

        public SelectionApplication() {
            // `Helpers` relies on this registration when it constructs a context and then reads
            // `CurrentApplication.Instance`.
            CurrentApplication.SetInstance(this);

        }

        public int ProductRangeId {
            // Product range is fixed at 1.
            get { return 1; }
        }

        /// <summary>
        /// Every read builds a new `SQLiteDB` object, so separate reads never share one connection
        /// object.
        /// </summary>
        public SIDB DB {
            get {
                string sqlite_file = "BelroVik.db";
                string db_path = Helpers.GetExecutingAssemblyPath + "\\" + sqlite_file;

                // Check if file exists
                if(!System.IO.File.Exists(db_path)) {
                    // The existence check throws before any connection is attempted.
                    // `Helpers.ItemID(string, int)` maps this exception to -2.
                    throw new errors.CustomSqliteException("Couldn't open database file in: "+Helpers.GetExecutingAssemblyPath, errors.SqliteErrorNum.CantOpen);
                }

                // Build connection string
                string connectionString = string.Format("Data Source={0};Password=DATABASE_PASSWORD_PLACEHOLDER;FailIfMissing=True;Version=3;Compress=True;Read Only=True", db_path);
                // The context passes itself to the connection along with a read-only connection
                // string that fails if the file is missing.
                return new SQLiteDB(this, connectionString);
            }
        }

        /// <summary>
        /// A call through a `SelectionApplication` variable reaches this empty method. A call
        /// through `IDisposable` reaches the explicit implementation at the end of the class.
        /// </summary>
        public void Dispose() {
        }

        #endregion
        #region IApplicationContext Members

        public System.Globalization.NumberFormatInfo NumberFormatInfo {
            get { return System.Globalization.NumberFormatInfo.InvariantInfo; }
        }

        public int LanguageId {
            get { return GUITextManager.ConstId.English; }
        }

        public string Str(IGUIText resource) {
            // No translation happens: the resource's own `ToString()` is the text.
            return resource.ToString();
        }

        public string Str(string id) {
            // Returns the id unchanged.
            return id;
        }

        public SIUnitConverter UnitConverter {
            // Creates a new converter on each access.
            get { return new SIUnitConverter(); }
        }

        /// <summary>
        /// Returns MADAM's root link
        /// </summary>
        public string AbsoluteRoot {
            get { return String.Empty; }
        }

        public ISIDBProvider CreateDBProvider() {
            // The context is its own `ISIDBProvider`, so `CreateDBProvider().DB` is the `DB`
            // property above.
            return this;
        }

        #endregion

        #region IApplicationContext Members


        public core.system.UnitManager UnitManager {
            // This member and the others that throw here are unavailable in this context.
            get { throw new System.NotSupportedException(); }
        }

        public string ResourceRoot {
            get { throw new System.NotSupportedException(); }
        }

        public GUITextManager GUITextManager {
            get { throw new System.NotSupportedException(); }
        }

        #endregion

        #region IApplicationContext Members


        public NameValueCollection WebConfigSettings {
            get { throw new System.NotSupportedException(); }
        }

        public XmlConfigEntry CustomConfig {
            get { throw new System.NotSupportedException(); }
        }

        #endregion

        #region IApplicationContext Members


        public string FileRoot {
            get { throw new System.NotSupportedException(); }
        }

        #endregion

        #region IApplicationContext Members


        public core.util.EventLog EventLog {
            // Creates a new `EventLog` on each access.
            get { return new EventLog(); }
        }

        #endregion
        
        void IDisposable.Dispose() {
            DB.Dispose();
        }
    }

}
