namespace madam.db.proc { 
	using System;
	using System.Data.SqlTypes;
	using core.db;
	using madam.db.table;
	using madam.db.proc.result;
	using core.util;
	
	//Stored Procedure wrapper class	
	public class get_item_name : DBBaseObject {

		//Constructor
		public get_item_name(ISIDBProvider db) : base(db, "get_item_name") { }
	
		/// <summary>
		/// execute stored procedure proc_get_item_name<br/>
		/// Description: Returns item name.
		/// Login user could set - if avalible -  multiple names for one item.<br/>
		/// Lang parameter is specified to return item name in the specified language. If there is no item name present in lang parameter or parameter eq 0, than proc looks in site name definition. If there is no name in site definition table, than proc returns name of structure, group or product itself.
		/// <br/>
		/// define a StoredProcedure object where:<br/>
		/// <ul><li>itemId INT<p/> IN item id</li>
		/// <li>langId INT<p/> IN language</li>
		/// </ul>
		/// </summary>
		
		public string Execute(int itemId, int langId) {
			// Int32.MinValue is sent as SQL NULL; by the summary above, a language of NULL or 0
			// falls back to the site name and then to the item's own name.
			string sql = "EXEC proc_get_item_name " + (itemId == Int32.MinValue ? "NULL" : itemId.ToString()) + "," + (langId == Int32.MinValue ? "NULL" : langId.ToString());
			return (string)DB.GetDBScalar(sql);
		}
	}
}
