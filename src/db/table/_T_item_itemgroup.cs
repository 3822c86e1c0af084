/*
 * Represents one row of the item_itemgroup table, whose three integer fields together form the
 * row's key, and builds the SQL for loading, inserting, updating and deleting it, which the base
 * class runs through DB and LoadOnSql. Insert and Update call the BeforeValidate, AutoValidate and
 * Validate hooks first. Both serialization forms use the same field order as Read: item_id,
 * version_id, itemgroup_id.
 */
namespace db.table {
	using System;
	using core.db;
	using core.res;
	using core.web;

	[Serializable]
	public class _T_item_itemgroup : DBBaseObject, System.Runtime.Serialization.ISerializable, IViewStateSerializable {
		protected int f_item_id;
		public virtual int item_id {
			get { return f_item_id; }
			set { 
				f_item_id = value;
			}
		}
		protected int f_version_id;
		public virtual int version_id {
			get { return f_version_id; }
			set { 
				f_version_id = value;
			}
		}
		protected int f_itemgroup_id;
		public virtual int itemgroup_id {
			get { return f_itemgroup_id; }
			set { 
				f_itemgroup_id = value;
			}
		}
		
		public _T_item_itemgroup() : base("item_itemgroup") {
			Reset();
		}

		public _T_item_itemgroup(ISIDBProvider provider) : base(provider, "item_itemgroup") {
			Reset();
		}

		/// <summary>
		/// Reads the keys "0", "1" and "2" that GetObjectData writes, so the two methods must keep
		/// the same keys for each field.
		/// </summary>
		public _T_item_itemgroup(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base("item_itemgroup") { 
			f_item_id = info.GetInt32("0");
			f_version_id = info.GetInt32("1");
			f_itemgroup_id = info.GetInt32("2");
		}

		public _T_item_itemgroup(object[] data) : this(data, 0) {}

		/// <summary>
		/// Reads three consecutive elements starting at offset, so offset 3 reads data[3], data[4]
		/// and data[5]. Each element must be a boxed int or the cast throws. The order matches
		/// GetSerializationData.
		/// </summary>
		public _T_item_itemgroup(object[] data, int offset) : base("item_itemgroup") {
			f_item_id = (int)data[0+offset];
			f_version_id = (int)data[1+offset];
			f_itemgroup_id = (int)data[2+offset];
		}	

		public _T_item_itemgroup(
			ISIDBProvider provider, 
			int Item_id, 
			int Version_id, 
			int Itemgroup_id) : base(provider, "item_itemgroup") {
			// A key of all zeros means a new, empty row. Any nonzero part triggers a load, so (5,
			// 0, 0) looks for a row with version_id 0 and itemgroup_id 0, and raises EC_NOT_FOUND
			// if there is none.
			if (Item_id != 0 || Version_id != 0 || Itemgroup_id != 0) {
				if (!Load(Item_id, Version_id, Itemgroup_id)) {
					core.SIException.Raise(core.SIException.EErrorCode.EC_NOT_FOUND, 
						new GUIResourceString("error.not_found"));
				}
			} else {
				Reset();
			}
		}

		//
		//	SERIALIZATION
		//	
		public void GetObjectData(
			System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			info.AddValue("0", f_item_id);
			info.AddValue("1", f_version_id);
			info.AddValue("2", f_itemgroup_id);
		}

		public virtual object[] GetSerializationData() {
			object[] ret = { 
				f_item_id, 			
				f_version_id, 			
				f_itemgroup_id};
			return ret;
		}

		/// <summary>
		/// Writes the fields directly, so overrides of the virtual property setters are skipped. An
		/// unknown name throws, and a value that is not a boxed int fails the cast.
		/// </summary>
		public void SetProperty(String propertyName, Object v) { 
			switch(propertyName) { 
				case "item_id": 
					f_item_id = (int)v;
					return; 
				case "version_id": 
					f_version_id = (int)v;
					return; 
				case "itemgroup_id": 
					f_itemgroup_id = (int)v;
					return;
			} 
			throw new InvalidOperationException("Invalid property name: " + propertyName); 
		} 

		public Object GetProperty(String sPropName) { 
			switch(sPropName) { 
				case "item_id": 
					return f_item_id;
				case "version_id": 
					return f_version_id;
				case "itemgroup_id": 
					return f_itemgroup_id;
			} 
			throw new InvalidOperationException("Invalid property name: " + sPropName); 
		} 

		public void Reset() { 
			f_item_id = 0;
			f_version_id = 0;
			f_itemgroup_id = 0;
		}

		//
		//	LOADING
		//	
		public bool Load(int Item_id, int Version_id, int Itemgroup_id) {
			// The key is stored through the virtual setters before the query runs, and each part
			// goes through ToSql when the filter is built.
			item_id = Item_id;
			version_id = Version_id;
			itemgroup_id = Itemgroup_id;
			string filter;
			filter = "[item_id]=" + core.db.DBBaseObject.ToSql(Item_id) + 
				" and [version_id]=" + core.db.DBBaseObject.ToSql(Version_id) + 
				" and [itemgroup_id]=" + core.db.DBBaseObject.ToSql(Itemgroup_id);
			return LoadOnWhere(filter);
		}

		/// <summary>
		/// The filter is appended as given after WHERE, and the result of LoadOnSql is returned
		/// unchanged.
		/// </summary>
		public bool LoadOnWhere(string filter) {
			System.Text.StringBuilder sql = new System.Text.StringBuilder();

			sql.Append("SELECT *");
			sql.Append(" FROM [item_itemgroup] ");
			sql.Append(" WHERE " + filter);
			return LoadOnSql(sql.ToString());
		}

		//
		//	HELPER FUNCTIONS
		//	
		public override void Read(System.Data.IDataReader reader, int startColumn) {
			// Expects the three key columns next to each other from startColumn on, in field
			// order.
			this.f_item_id = reader.GetInt32(startColumn+0);
			this.f_version_id = reader.GetInt32(startColumn+1);
			this.f_itemgroup_id = reader.GetInt32(startColumn+2);
		}

		public class Columns { 
			public const string item_id = "item_id";
			public const string version_id = "version_id";
			public const string itemgroup_id = "itemgroup_id";			
			/// <summary>
			/// Matches the three columns that Read and Insert handle.
			/// </summary>
			public static int Count { get { return 3; } }
		}

		public class SQLColumns { 
			public const string item_id = "[item_id]";
			public const string version_id = "[version_id]";
			public const string itemgroup_id = "[itemgroup_id]";
		}
		
		//
		//	INSERT / UPDATE / DELETE
		//	
		public virtual void Insert() {
			BeforeValidate(ESqlOperationType.OP_INSERT);
			AutoValidate(ESqlOperationType.OP_INSERT);
			Validate(ESqlOperationType.OP_INSERT);
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("INSERT INTO [item_itemgroup] ");

			sql.Append("(");
			sql.Append( SQLColumns.item_id);
			sql.Append( ", " + SQLColumns.version_id);
			sql.Append( ", " + SQLColumns.itemgroup_id);
			sql.Append(")");

			// Each zero field takes a value from NextId before the VALUES list is built, so after
			// the insert the object holds the key that was written.
			if(f_item_id == 0) { f_item_id = NextId; }
			if(f_version_id == 0) { f_version_id = NextId; }
			if(f_itemgroup_id == 0) { f_itemgroup_id = NextId; }

			sql.Append(" VALUES (");
			sql.Append(f_item_id);
			sql.Append(", " + f_version_id);
			sql.Append(", " + f_itemgroup_id);
			sql.Append(")");
			DB.ExecuteCommand(sql.ToString());
		}
		
		public virtual int Update() {
			BeforeValidate(ESqlOperationType.OP_UPDATE);
			AutoValidate(ESqlOperationType.OP_UPDATE);
			Validate(ESqlOperationType.OP_UPDATE);
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			// Every field is also part of the WHERE condition, so each column keeps the value it is
			// found by.
			sql.Append("UPDATE [item_itemgroup] SET ");
			sql.Append( SQLColumns.item_id + "=" + SQLColumns.item_id);
			sql.Append( ", " + SQLColumns.version_id + "=" + SQLColumns.version_id);
			sql.Append( ", " + SQLColumns.itemgroup_id + "=" + SQLColumns.itemgroup_id);
			
			string s_condition; 
			// Built from the current field values, so the statement matches only the row with this
			// exact key. The int from ExecuteCommand is returned as is.
			s_condition = 
				SQLColumns.item_id + "=" + f_item_id + 
				" and " + SQLColumns.version_id + "=" + f_version_id + 
				" and " + SQLColumns.itemgroup_id + "=" + f_itemgroup_id;
			sql.Append(" WHERE " + s_condition);
			return DB.ExecuteCommand(sql.ToString());
		}
		
		public virtual void Delete() {
			// Delete calls none of the validation hooks.
			string s_condition; 
			s_condition = 
				SQLColumns.item_id + "=" + f_item_id + 
				" and " + SQLColumns.version_id + "=" + f_version_id + 
				" and " + SQLColumns.itemgroup_id + "=" + f_itemgroup_id;
			string sql = "DELETE FROM [item_itemgroup] WHERE " + s_condition;
			// A result below 1, such as 0 when no row has this key, raises EC_NOT_FOUND.
			if(DB.ExecuteCommand(sql) < 1) { core.SIException.Raise(core.SIException.EErrorCode.EC_NOT_FOUND); }
		}
		/// <summary>
		/// Empty hooks that subclasses can override. BeforeValidate calls NormalizeFields, so
		/// normalizing takes place before AutoValidate and Validate.
		/// </summary>
		public virtual void Validate(ESqlOperationType eOpType) {
		}
		public virtual void BeforeValidate(ESqlOperationType eOpType) {
			this.NormalizeFields();
		}
		public virtual void NormalizeFields() {
		}
		public virtual void AutoValidate(ESqlOperationType eOpType) {
		}
	}	
}
