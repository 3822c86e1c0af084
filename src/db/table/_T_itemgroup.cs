/*
 * Row object for the "itemgroup" table with eight fields. The same field order, from id through
 * include_item_version, is repeated in the serialization keys "0" to "7", the object-array layout,
 * the positional data-reader columns and the INSERT column list. A field change must therefore be
 * made in all of these places, as well as in Reset, SetProperty, GetProperty and the Columns
 * classes. Loading builds a WHERE clause and passes the SELECT statement to the base LoadOnSql.
 * Insert and Update first run the BeforeValidate, AutoValidate and Validate hooks and then build
 * literal SQL text for DB.ExecuteCommand.
 */
namespace db.table {
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.Xml.XPath;
	using core.db;
	using core.web;

	/// <summary>
	/// subgroups_mode is held as ItemgroupMode in memory. It is stored as a short in serialization
	/// and the object array, read as Int16 from the reader and written as an int into SQL.
	/// </summary>
	[Serializable()]
	public class _T_itemgroup : DBBaseObject, ISerializable, IViewStateSerializable {
		
		/// <summary>Object Properties</summary>
		protected int f_id;
		protected int f_parent_id;
		protected int f_s_name;
		protected bool f_is_sys;
		protected ItemgroupMode f_subgroups_mode;
		protected bool f_selectable;
		protected int f_sort;
		protected bool f_include_item_version;
		
		/// <summary>
		/// Indicates the row identifier in the table
		/// </summary>
		public virtual int id { get { return f_id; } set { f_id = value; } }
		public virtual int parent_id { get { return f_parent_id; } set { f_parent_id = value; } }
		public virtual int s_name { get { return f_s_name; } set { f_s_name = value; } }
		public virtual bool is_sys { get { return f_is_sys; } set { f_is_sys = value; } }
		public virtual ItemgroupMode subgroups_mode { get { return f_subgroups_mode; } set { f_subgroups_mode = value; } }
		public virtual bool selectable { get { return f_selectable; } set { f_selectable = value; } }
		public virtual int sort { get { return f_sort; } set { f_sort = value; } }
		public virtual bool include_item_version { get { return f_include_item_version; } set { f_include_item_version = value; } }
		
		#region Constructors
		public _T_itemgroup() : base("itemgroup") {
			Reset();
		}
		
		public _T_itemgroup(ISIDBProvider provider) : base(provider, "itemgroup") {
			Reset();
		}
		
		/// <summary>
		/// Deserialization constructor. It reads back the keys that GetObjectData writes and has no
		/// provider, unlike the provider constructors.
		/// </summary>
		public _T_itemgroup(SerializationInfo info, StreamingContext context) : base("itemgroup") {
			f_id                    = info.GetInt32("0");
			f_parent_id             = info.GetInt32("1");
			f_s_name                = info.GetInt32("2");
			f_is_sys                = info.GetBoolean("3");
			f_subgroups_mode        = (ItemgroupMode)info.GetInt16("4");
			f_selectable            = info.GetBoolean("5");
			f_sort                  = info.GetInt32("6");
			f_include_item_version  = info.GetBoolean("7");
		}
		
		public _T_itemgroup(object[] data) : this(data, 0) {}
		
		/// <summary>
		/// The casts are unboxing conversions, so each element must be boxed as exactly that type;
		/// element 4 must be a boxed short, as GetSerializationData produces. The offset lets
		/// several records share one array, so offset 8 reads the second record from elements 8 to
		/// 15.
		/// </summary>
		public _T_itemgroup(object[] data, int offset) : base("itemgroup") {
			f_id                    = (int)data[0 + offset];
			f_parent_id             = (int)data[1 + offset];
			f_s_name                = (int)data[2 + offset];
			f_is_sys                = (bool)data[3 + offset];
			f_subgroups_mode        = (ItemgroupMode)(short)data[4 + offset];
			f_selectable            = (bool)data[5 + offset];
			f_sort                  = (int)data[6 + offset];
			f_include_item_version  = (bool)data[7 + offset];
		}
		
		/// <summary>
		/// A nonzero Id must load or the constructor raises EC_NOT_FOUND with the "error.not_found"
		/// resource. Id 0 yields a blank object with default values, ready for Insert.
		/// </summary>
		public _T_itemgroup(ISIDBProvider provider, int Id) : base(provider, "itemgroup") {
			if(Id != 0) {
				if(!Load(Id)) { core.SIException.Raise(core.SIException.EErrorCode.EC_NOT_FOUND, new core.res.GUIResourceString("error.not_found")); }
			} else {
				Reset();
			}
		}
		#endregion
		
		#region Serialization & Resource Management
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("0", f_id);
			info.AddValue("1", f_parent_id);
			info.AddValue("2", f_s_name);
			info.AddValue("3", f_is_sys);
			info.AddValue("4", (short)f_subgroups_mode);
			info.AddValue("5", f_selectable);
			info.AddValue("6", f_sort);
			info.AddValue("7", f_include_item_version);
		}
		
		/// <summary>
		/// Produces the array layout that the object-array constructor reads back.
		/// </summary>
		public virtual object[] GetSerializationData() {
			return new object[] {
				f_id,
				f_parent_id,
				f_s_name,
				f_is_sys,
				(short)f_subgroups_mode,
				f_selectable,
				f_sort,
				f_include_item_version,
			};
		}
		#endregion
		
		#region Property accessors
		/// <summary>
		/// Names match the Columns constants. The value is unboxed, so it must already have the
		/// field's exact type, and an unknown name throws InvalidOperationException.
		/// </summary>
		public void SetProperty(string propertyName, object v) {
			switch(propertyName) {
				case "id":                        f_id                        = (int)v; break;
				case "parent_id":                 f_parent_id                 = (int)v; break;
				case "s_name":                    f_s_name                    = (int)v; break;
				case "is_sys":                    f_is_sys                    = (bool)v; break;
				case "subgroups_mode":            f_subgroups_mode            = (ItemgroupMode)v; break;
				case "selectable":                f_selectable                = (bool)v; break;
				case "sort":                      f_sort                      = (int)v; break;
				case "include_item_version":      f_include_item_version      = (bool)v; break;
				default: throw new InvalidOperationException("Invalid property name: " + propertyName);
			}
		}
		
		/// <summary>
		/// Returns subgroups_mode boxed as ItemgroupMode, not as the short that
		/// GetSerializationData uses.
		/// </summary>
		public object GetProperty(string sPropName) {
			switch(sPropName) {
				case "id":                        return f_id;
				case "parent_id":                 return f_parent_id;
				case "s_name":                    return f_s_name;
				case "is_sys":                    return f_is_sys;
				case "subgroups_mode":            return f_subgroups_mode;
				case "selectable":                return f_selectable;
				case "sort":                      return f_sort;
				case "include_item_version":      return f_include_item_version;
				default: throw new InvalidOperationException("Invalid property name: " + sPropName);
			}
		}
		#endregion
		
		#region ORM operations
		public void Reset() {
			f_id                    = 0;
			f_parent_id             = 0;
			f_s_name                = 0;
			f_is_sys                = false;
			f_subgroups_mode        = ItemgroupMode.None;
			f_selectable            = false;
			f_sort                  = 0;
			f_include_item_version  = false;
		}
		
		/// <summary>
		/// Loads from database according to a specific Id value
		/// </summary>
		public bool Load(int Id) {
			// id is assigned before querying, so it keeps the requested value even when no row
			// matches.
			this.id = Id;
			string filter = "[id]=" + DBBaseObject.ToSql(Id);
			return LoadOnWhere(filter);
		}
		
		/// <summary>
		/// Loads from database according to a specific SQL filter (WHERE condition)
		/// </summary>
		public bool LoadOnWhere(string filter) {
			// The filter is appended verbatim after WHERE, so it must already be valid SQL with
			// its values quoted.
			System.Text.StringBuilder expr = new System.Text.StringBuilder();
			expr.Append("SELECT *");
			expr.Append(" FROM [itemgroup] ");
			expr.Append(" WHERE " + filter);
			return LoadOnSql(expr.ToString());
		}
		
		/// <summary>
		/// Reads from database from an open data reader
		/// </summary>
		public override void Read(IDataReader reader, int startColumn) {
			// Columns are read by position starting at startColumn, so the row source must deliver
			// them in the field order, for example when several tables are joined in one row.
			f_id                    = reader.GetInt32(startColumn+0);
			f_parent_id             = reader.GetInt32(startColumn+1);
			f_s_name                = reader.GetInt32(startColumn+2);
			f_is_sys                = reader.GetBoolean(startColumn+3);
			f_subgroups_mode        = (ItemgroupMode)reader.GetInt16(startColumn+4);
			f_selectable            = reader.GetBoolean(startColumn+5);
			f_sort                  = reader.GetInt32(startColumn+6);
			f_include_item_version  = reader.GetBoolean(startColumn+7);
		}
		
		/// <summary>
		/// Inserts in database
		/// </summary>
		public virtual void Insert() {
			// Hook order is normalize, auto-validate, then custom validate. An exception from any
			// hook stops the insert before SQL is built.
			BeforeValidate(ESqlOperationType.OP_INSERT);
			AutoValidate(ESqlOperationType.OP_INSERT);
			Validate(ESqlOperationType.OP_INSERT);
			System.Text.StringBuilder expr = new System.Text.StringBuilder();
			expr.Append("INSERT INTO [itemgroup] ");
			expr.Append("(");
			expr.Append("[id], [parent_id], [s_name], [is_sys], [subgroups_mode], [selectable], [sort], [include_item_version]");
			expr.Append(")");
			// An id of 0 marks a new row and takes the base NextId. This must happen before f_id
			// is appended to VALUES.
			if(f_id == 0) { f_id = NextId; }
			expr.Append(" VALUES (");
			expr.Append(f_id.ToString());
			expr.Append(", " + f_parent_id.ToString());
			expr.Append(", " + f_s_name.ToString());
			expr.Append(", " + ToSql(f_is_sys));
			expr.Append(", " + ((int)f_subgroups_mode).ToString());
			expr.Append(", " + ToSql(f_selectable));
			expr.Append(", " + f_sort.ToString());
			expr.Append(", " + ToSql(f_include_item_version));
			expr.Append(")");
			DB.ExecuteCommand(expr.ToString());
		}
		
		/// <summary>
		/// Updates in database
		/// </summary>
		public virtual int Update() {
			BeforeValidate(ESqlOperationType.OP_UPDATE);
			AutoValidate(ESqlOperationType.OP_UPDATE);
			Validate(ESqlOperationType.OP_UPDATE);
			System.Text.StringBuilder expr = new System.Text.StringBuilder();
			expr.Append("UPDATE [itemgroup] SET ");
			expr.Append("[parent_id]=" + ToSql(f_parent_id));
			expr.Append(", [s_name]=" + ToSql(f_s_name));
			expr.Append(", [is_sys]=" + ToSql(f_is_sys));
			expr.Append(", [subgroups_mode]=" + ((int)f_subgroups_mode).ToString());
			expr.Append(", [selectable]=" + ToSql(f_selectable));
			expr.Append(", [sort]=" + ToSql(f_sort));
			expr.Append(", [include_item_version]=" + ToSql(f_include_item_version));
			string filter = "[id]=" + f_id.ToString();
			expr.Append(" WHERE " + filter);
			return DB.ExecuteCommand(expr.ToString());
		}
		
		/// <summary>
		/// Deletes in database
		/// </summary>
		public virtual void Delete() {
			// Raises EC_NOT_FOUND when the command reports fewer than one affected row.
			string filter = "[id]=" + f_id.ToString();
			string expr = "DELETE FROM [itemgroup] WHERE " + filter;
			if(DB.ExecuteCommand(expr) < 1) { core.SIException.Raise(core.SIException.EErrorCode.EC_NOT_FOUND); }
		}
		
		/// <summary>
		/// Validates operation on this object
		/// </summary>
		public virtual void Validate(DBBaseObject.ESqlOperationType eOpType) { }
		
		/// <summary>
		/// Before-validate notification to prepare object for validation (most likely canceling out illegal flag combinations).
		/// </summary>
		public virtual void BeforeValidate(DBBaseObject.ESqlOperationType eOpType) {
			// An override that skips this base call also skips NormalizeFields.
			NormalizeFields();
		}
		
		/// <summary>
		/// Normalizes field values which are changed upon customer submit (trimming, making uppercase, removal of invalid chars). Default is noop.
		/// </summary>
		public virtual void NormalizeFields() { }
		
		/// <summary>
		/// Automatic validation of properties for type, nullability, and range. Default is noop.
		/// </summary>
		public virtual void AutoValidate(DBBaseObject.ESqlOperationType eOpType) { }
		#endregion
		
		/// <summary>
		/// Plain column names matching the SetProperty and GetProperty keys. Count is fixed at 8
		/// and must follow any field change.
		/// </summary>
		public class Columns {
			
			/// <summary>Indicates the row identifier in the table</summary>
			public const string id = "id";
			public const string parent_id = "parent_id";
			public const string s_name = "s_name";
			public const string is_sys = "is_sys";
			public const string subgroups_mode = "subgroups_mode";
			public const string selectable = "selectable";
			public const string sort = "sort";
			public const string include_item_version = "include_item_version";
			
			/// <summary>Return the number of column names</summary>
			public static int Count { get { return 8; } }
		}
		
		/// <summary>
		/// Bracketed forms of the same names, for building SQL filters.
		/// </summary>
		public class SQLColumns {
			
			/// <summary>Indicates the row identifier in the table</summary>
			public const string id = "[id]";
			public const string parent_id = "[parent_id]";
			public const string s_name = "[s_name]";
			public const string is_sys = "[is_sys]";
			public const string subgroups_mode = "[subgroups_mode]";
			public const string selectable = "[selectable]";
			public const string sort = "[sort]";
			public const string include_item_version = "[include_item_version]";
		}
	}
} // db.table
