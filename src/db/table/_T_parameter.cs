using System;
using System.Text;
using System.Data;

using core;
using core.db;

using core.web;

using System.Runtime.Serialization;


namespace db.table
{
	/// <summary>
	/// Row object for the [parameter] table. The nine fields keep the same order in every place
	/// they appear: the serialization keys "0" to "8", the object[] layout, the reader columns and
	/// the INSERT list.
	/// </summary>
	[Serializable]
	public class _T_parameter : DBBaseObject, ISerializable, IViewStateSerializable
	{
		//Class data

		protected int						f_id;
		protected int						f_s_name;
		protected int						f_s_description;
		protected int						f_quantity_id;
		protected int						f_listbox_id;
		protected ParameterContext			f_context;
		protected bool 						f_sys;
		protected bool 						f_locked;
		protected ParameterValueType		f_allowed_value_type;

		public class Columns
		{
			public const string id = "id";
			public const string s_name = "s_name";
			public const string s_description = "s_description";
			public const string quantity_id = "quantity_id";
			public const string listbox_id = "listbox_id";
			public const string context = "context";
			public const string sys = "sys";
			public const string locked = "locked";
			public const string allowed_value_type = "allowed_value_type";

			public static int Count
			{ 
			get { return 9; }
			}
		}

		public class SQLColumns
		{
			public const string id = "[id]";
			public const string s_name = "[s_name]";
			public const string s_description = "[s_description]";
			public const string quantity_id = "[quantity_id]";
			public const string listbox_id = "[listbox_id]";
			public const string context = "[context]";
			public const string sys = "[sys]";
			public const string locked = "[locked]";
			public const string allowed_value_type = "[allowed_value_type]";
		}
		public virtual int id
		{
			get
			{
				return f_id;
			}
			set
			{
				f_id = value;
			}
		}

		public virtual int s_name
		{
			get
			{
				return f_s_name;
			}
			set
			{
				f_s_name = value;
			}
		}

		public virtual int s_description
		{
			get
			{
				return f_s_description;
			}
			set
			{
				f_s_description = value;
			}
		}

		public virtual int quantity_id
		{
			get
			{
				return f_quantity_id;
			}
			set
			{
				f_quantity_id = value;
			}
		}

		public virtual int listbox_id
		{
			get
			{
				return f_listbox_id;
			}
			set
			{
				f_listbox_id = value;
			}
		}

		public virtual ParameterContext context
		{
			get
			{
				return f_context;
			}
			set
			{
				f_context = value;
			}
		}

		public virtual bool sys
		{
			get
			{
				return f_sys;
			}
			set
			{
				f_sys = value;
			}
		}

		public virtual bool locked
		{
			get
			{
				return f_locked;
			}
			set
			{
				f_locked = value;
			}
		}

		public virtual ParameterValueType allowed_value_type
		{
			get
			{
				return f_allowed_value_type;
			}
			set
			{
				f_allowed_value_type = value;
			}
		}

		// Constructors
		public _T_parameter() : base("parameter")
		{
			Reset();
		}

		public _T_parameter(ISIDBProvider provider)
			: base(provider, "parameter")
		{
			Reset();
		}

		#region Serializable
		public _T_parameter(SerializationInfo info, StreamingContext context)
			: base("parameter")
		{
			f_id = info.GetInt32("0");
			f_s_name = info.GetInt32("1");
			f_s_description = info.GetInt32("2");
			f_quantity_id = info.GetInt32("3");
			f_listbox_id = info.GetInt32("4");
			// context and allowed_value_type are stored as Int16, so their enum values must fit in
			// a short.
			f_context = (ParameterContext)info.GetInt16("5");
			f_sys = info.GetBoolean("6");
			f_locked = info.GetBoolean("7");
			f_allowed_value_type = (ParameterValueType)info.GetInt16("8");
		}

		public _T_parameter(object[] data)
			: this(data, 0)
		{
		}

		/// <summary>
		/// offset allows one object[] to hold several records one after another. Each record takes
		/// Columns.Count slots, which is 9 here.
		/// </summary>
		public _T_parameter(object[] data, int offset)
			: base("parameter")
		{
			f_id = (int)data[offset];
			f_s_name = (int)data[1 + offset];
			f_s_description = (int)data[2 + offset];
			f_quantity_id = (int)data[3 + offset];
			f_listbox_id = (int)data[4 + offset];
			f_context = (ParameterContext)(short)data[5 + offset];
			f_sys = (bool)data[6 + offset];
			f_locked = (bool)data[7 + offset];
			f_allowed_value_type = (ParameterValueType)(short)data[8 + offset];
		}
		
		#endregion

		/// <summary>
		/// ISIDBProvider constructor that requires an already existing connection.
		/// Also loads the dataset with the specified id (object is empty if key is zero; an error is raised if the object isn't found).
		/// </summary>
		public _T_parameter(ISIDBProvider provider, int Id)
			: base(provider, "parameter")
		{
			// An Id of 0 means an empty object, and any other id must exist or EC_NOT_FOUND is
			// raised.
			if (Id != 0)
			{
				if (!Load(Id))
				{
					SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND, new core.res.GUIResourceString("error.not_found"));
				}
			}
			else
			{
				Reset();
			}
		}

		#region Serializable
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("0", f_id);
			info.AddValue("1", f_s_name);
			info.AddValue("2", f_s_description);
			info.AddValue("3", f_quantity_id);
			info.AddValue("4", f_listbox_id);
			info.AddValue("5", (short)f_context);
			info.AddValue("6", f_sys);
			info.AddValue("7", f_locked);
			info.AddValue("8", (short)f_allowed_value_type);
		}

		public virtual object[] GetSerializationData()
		{
			object[] data =
				{
					f_id, 
					f_s_name, 
					f_s_description, 
					f_quantity_id, 
					f_listbox_id, 
					(short)f_context, 
					f_sys, 
					f_locked, 
					(short)f_allowed_value_type, 
				};
			return data;
		} 
		#endregion

		/// <summary>
		/// Sets a property by name.
		/// </summary>
		public void SetProperty(
			string propertyName,
			object v)
		{
			switch(propertyName)
			{
				case "id":
					f_id = (int) v;
					break;
				case "s_name":
					f_s_name = (int) v;
					break;
				case "s_description":
					f_s_description = (int) v;
					break;
				case "quantity_id":
					f_quantity_id = (int) v;
					break;
				case "listbox_id":
					f_listbox_id = (int) v;
					break;
				case "context":
					f_context = (ParameterContext) v;
					break;
				case "sys":
					f_sys = (bool) v;
					break;
				case "locked":
					f_locked = (bool) v;
					break;
				case "allowed_value_type":
					f_allowed_value_type = (ParameterValueType) v;
					break;
				default:
					throw new System.InvalidOperationException("Invalid property name: " + propertyName);
			}
		}

		/// <summary>
		/// Gets a property by name.
		/// </summary>
		public object GetProperty(
			string sPropName)
		{
			switch (sPropName)
			{
				case "id":
					return f_id;
				case "s_name":
					return f_s_name;
				case "s_description":
					return f_s_description;
				case "quantity_id":
					return f_quantity_id;
				case "listbox_id":
					return f_listbox_id;
				case "context":
					return f_context;
				case "sys":
					return f_sys;
				case "locked":
					return f_locked;
				case "allowed_value_type":
					return f_allowed_value_type;
				default:
					throw new System.InvalidOperationException("Invalid property name: " + sPropName);
			}
		}

		/// <summary>
		/// Initializes all fields with default values.
		/// Use this method to clear the dataset object and reset the state to IsEmpty.
		/// </summary>
		public void Reset()
		{
			f_id = 0;
			f_s_name = 0;
			f_s_description = 0;
			f_quantity_id = 0;
			f_listbox_id = 0;
			f_context = ParameterContext.None;
			f_sys = false;
			f_locked = false;
			f_allowed_value_type = ParameterValueType.Any;
		}

		/// <summary>
		/// Loads a row and puts it in the object.
		/// </summary>
		/// <param name="Id">The requested row key.</param>
		/// <returns>True if the entry was found, otherwise false.</returns>
		public bool Load(int Id)
		{
			// The key is set before the query, so it stays set even when no row is found.
			id = Id;

			string filter = "[id]=" + ToSql(Id);
			return LoadOnWhere(filter);
		}

		/// <summary>
		/// Loads a row that matches filter and puts it in the object.
		/// </summary>
		/// <param name="filter">Specifies what row the method should look for in the database.</param>
		/// <returns>True if the entry was found, otherwise false.</returns>
		public bool LoadOnWhere(string filter)
		{
			StringBuilder str = new StringBuilder();
			str.Append("SELECT *");
			str.Append(" FROM [parameter] ");
			str.Append(" WHERE " + filter);

			return LoadOnSql(str.ToString());
		}

		/// <summary>
		/// Sets the object values to those from a data reader.
		/// </summary>
		public override void Read(
			IDataReader reader,
			int startColumn)
		{
			// Relies on SELECT * returning the columns in declaration order starting at
			// startColumn.
			f_id = reader.GetInt32(startColumn);
			f_s_name = reader.GetInt32(startColumn + 1);
			f_s_description = reader.GetInt32(startColumn + 2);
			f_quantity_id = reader.GetInt32(startColumn + 3);
			f_listbox_id = reader.GetInt32(startColumn + 4);
			f_context = (ParameterContext)reader.GetInt16(startColumn + 5);
			f_sys = reader.GetBoolean(startColumn + 6);
			f_locked = reader.GetBoolean(startColumn + 7);
			f_allowed_value_type = (ParameterValueType)reader.GetInt16(startColumn + 8);
		}

		/// <summary>
		/// Inserts the object into the database.
		/// </summary>
		/// <exception cref="SqlException" />
		/// <exception cref="ValidateException" />
		public virtual void Insert()
		{
			BeforeValidate(ESqlOperationType.OP_INSERT);
			AutoValidate(ESqlOperationType.OP_INSERT);
			Validate(ESqlOperationType.OP_INSERT);

			StringBuilder str = new StringBuilder();

			str.Append("INSERT INTO [parameter] ");

			str.Append("(");
			str.Append("[id], [s_name], [s_description], [quantity_id], [listbox_id], [context], [sys], [locked], [allowed_value_type]");
			str.Append(")");

			// A zero id takes NextId, and the caller's object then holds the assigned key after
			// Insert.
			if (f_id == 0)
			{
				f_id = NextId;
			}

			str.Append(" VALUES (");
			str.Append(f_id.ToString());
			str.Append(", " + f_s_name.ToString());
			str.Append(", " + f_s_description.ToString());
			str.Append(", " + f_quantity_id.ToString());
			str.Append(", " + f_listbox_id.ToString());
			str.Append(", " + ((int) f_context).ToString());
			str.Append(", " + ToSql(f_sys));
			str.Append(", " + ToSql(f_locked));
			str.Append(", " + ((int) f_allowed_value_type).ToString());
			str.Append(")");

			DB.ExecuteCommand(str.ToString());
		}

		/// <summary>
		/// Updates the database with the current values of the object.
		/// Make sure the key is valid so the right row could be found in the database.
		/// </summary>
		/// <exception cref="SqlException" />
		/// <exception cref="ValidateException" />
		public virtual int Update()
		{
			BeforeValidate(ESqlOperationType.OP_UPDATE);
			AutoValidate(ESqlOperationType.OP_UPDATE);
			Validate(ESqlOperationType.OP_UPDATE);

			StringBuilder str = new StringBuilder();
			
			str.Append("UPDATE [parameter] SET ");
			str.Append("[s_name]=" + ToSql(f_s_name));
			str.Append(", [s_description]=" + ToSql(f_s_description));
			str.Append(", [quantity_id]=" + ToSql(f_quantity_id));
			str.Append(", [listbox_id]=" + ToSql(f_listbox_id));
			str.Append(", [context]=" + ((int) f_context).ToString() + "");
			str.Append(", [sys]=" + ToSql(f_sys));
			str.Append(", [locked]=" + ToSql(f_locked));
			str.Append(", [allowed_value_type]=" + ((int) f_allowed_value_type).ToString() + "");

			// Rows are matched by id only. The return value is the affected row count, so 0 means
			// no row had this id.
			string filter = "[id]=" + f_id.ToString();
			str.Append(" WHERE " + filter);
			
			return DB.ExecuteCommand(str.ToString());
		}


		/// <summary>
		/// Deletes the row in the database that matches the current key values.
		/// </summary>
		/// <exception cref="SqlException" />
		/// <exception cref="NotFoundException" />
		public virtual void Delete()
		{
			string filter = "[id]=" + f_id.ToString();
			string sql = "DELETE FROM [parameter] WHERE " + filter;
			// Deleting a key that is not there raises EC_NOT_FOUND instead of passing silently.
			if ( DB.ExecuteCommand(sql) < 1 )
			{
				SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND);
			}
		}

		//----------------------------------------------------------
		#region Validation
		//----------------------------------------------------------


		/// <summary>
		/// Validates dataset. This function is always called from Insert and Update and makes
		/// sure we don't save bad data in the database.
		/// </summary>
		public virtual void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
		}
			
		/// <summary>
		/// Called before Validate and calls NormalizeFields.
		/// </summary>
		public virtual void BeforeValidate(DBBaseObject.ESqlOperationType eOpType)
		{
			NormalizeFields();
		}

		/// <summary>
		/// Put code to format and modify values before Validate here.
		/// This function is always called from BeforeValidate.
		/// </summary>
		/// <exception cref="ValidateException" />
		public virtual void NormalizeFields()
		{
		}

		/// <summary>
		/// Put code to modify validation results based on the database meta schema here.
		/// For example, if a text field is longer than the database column allows, we can truncate it.
		/// Or if an int is too large, we can change it to the maximum allowed value in the database.
		/// This function is always called from Insert and Update.
		/// </summary>
		public virtual void AutoValidate(DBBaseObject.ESqlOperationType eOpType)
		{
		}
		#endregion
	}
}
//====================================================================
