using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using core.application;
using core.res;

namespace DalneZa {
    public static class Helpers {
        /// <returns>The item id. If the item wasn't found in the database it returns -1. -2 Returns if no database connection was found based on the Local path and sqlite3 db file.</returns>
        public static int ItemID(string item_number, int item_version) {
            int item_id = -1;
            if(CurrentApplication.Instance == null) {
                // The new object is discarded, but its constructor has already set itself as the
                // current instance, so the `Instance` read below is not null.
                new selection_dll.SelectionApplication();
            }
            try {
                // Doubling each single quote keeps the item number inside one SQL string literal.
                // For example, O'B becomes 'O''B'. The version is inserted as an integer.
                var item = CurrentApplication.Instance.CreateDBProvider().DB.GetDBScalar(
                    string.Format("SELECT item.id, item.item_number, [function].version_id FROM [item] INNER JOIN [function] ON item.id = [function].item_id WHERE item.item_number = '{0}' AND [function].version_id = {1};", (item_number ?? string.Empty).Replace("'", "''"), item_version));
                // A null result or a value that does not parse as an integer both give -1.
                if(item != null && core.util.StringFormat.TryParseInt(item.ToString(), out item_id)) {
                    return item_id;
                } else {
                    return -1;
                }
            } catch(Exception e) {
                // Any exception gives -2, including the `CustomSqliteException` that
                // `SelectionApplication.DB` throws when the database file is missing.
                return -2;
            }            
        }
        /// <summary>
        /// Unlike the versioned overload, this one has no try/catch, so a missing database file
        /// throws here. An unknown item number gives -1.
        /// </summary>
        public static int ItemID(string item_number) {
            if(CurrentApplication.Instance == null)
                new selection_dll.SelectionApplication();
            var db = CurrentApplication.Instance.CreateDBProvider().DB;
            var item = db.GetDBScalar(string.Format("SELECT id FROM [item] WHERE item_number = '{0}';", (item_number ?? string.Empty).Replace("'", "''")));
            int itemId;
            if(item != null && core.util.StringFormat.TryParseInt(item.ToString(), out itemId)) {
                return itemId;
            } else {
                return -1;
            }
        }

        public static int VersionID(int item_id) {
            if(CurrentApplication.Instance == null) {
                new selection_dll.SelectionApplication();
            }
            // This has no exception handling, so database errors reach the caller.
            return CurrentApplication.Instance.CreateDBProvider().DB.GetDBScalarInteger(string.Format("SELECT version_id FROM [function] WHERE item_id = {0};", item_id), true);

        }

        /// <summary>
        /// Writes each value with one decimal and joins the values with ';'. For example, {1.5, 2}
        /// gives "1.5;2.0". `string.Format` uses the current culture, so the decimal mark can be a
        /// comma. A null array gives null, and an empty array gives "".
        /// </summary>
        public static string DoubleArrayToString(double[] array) {
            if(array == null) { 
                return null; 
            }
            string text = "";
            foreach(var item in array) {
                text += string.Format("{0:0.0};", item);
            }           

            // Removes the separator left after the last value.
            return text.TrimEnd(';');
        }

        public static string[] ItemNumbers() {
            if(CurrentApplication.Instance == null)
                new selection_dll.SelectionApplication();
            var list = new System.Collections.Generic.List<string>();
            // Each row arrives as an object array whose first cell is `item_number`. The result
            // keeps one entry per row, in the order the reader returns them.
            var data = CurrentApplication.Instance.CreateDBProvider().DB.GetReaderData("SELECT item_number FROM item");
            foreach(object[] row in data) {
                list.Add(row[0].ToString());
            }
            return list.ToArray();
        }

        public static void PrintErrorCodes() {
            // Each code is printed with its own value, e.g. "10 = OK_WITH_WARNINGS".
            foreach(ErrorCode code in Enum.GetValues(typeof(ErrorCode))) {
                Console.WriteLine((int)code + " = " + code.ToString());
            }
        }

		public static string GetExecutingAssemblyPath {
			get {
                // Directory of the loaded assembly. `SelectionApplication.DB` looks for its
                // database file here.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}
		}

		/// <summary>
		/// Volume flow in m³/h times density in kg/m³ gives kg/h, and dividing by 3600 gives kg/s.
		/// For example, 3600 m³/h at 1.2 kg/m³ gives 1.2 kg/s.
		/// </summary>
		public static double M3phToKgps(double m3ph, double density) {
			return m3ph*density / 3600.0;
		}

        /// <summary>
        /// Formats the value invariantly, then parses it back. When parsing fails, `TryParse`
        /// leaves `result` at 0, so null (formatted as "") gives 0.
        /// </summary>
        internal static double ToDouble(object value) {
            var str = ToString(value);
            double result;
            double.TryParse(str, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
            return result;
        }

        /// <summary>
        /// An `IFormattable` such as a double is formatted with invariant info, so 1.5 becomes
        /// "1.5" in every culture. Null becomes an empty string.
        /// </summary>
        internal static string ToString(object value) {
            return value != null
                       ? value is IFormattable
                             ? (value as IFormattable).ToString(null, NumberFormatInfo.InvariantInfo)
                             : value.ToString()
                       : string.Empty;
        }
    }
}
