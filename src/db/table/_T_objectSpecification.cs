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
	/// Row object for [objectSpecification], with object_id as its key. The five fields keep the
	/// same order in the serialization keys, the object[] layout, the reader columns and the INSERT
	/// list.
	/// </summary>
	[Serializable]
	public class _T_objectSpecification : DBBaseObject, ISerializable, IViewStateSerializable
	{

		//Class data

		protected int						f_object_id;
		protected int						f_parameter_id;
		protected int						f_parameterGroup_id;
		protected int						f_linked_from;
		protected int						f_unit_override;

		public class Columns
		{
			public const string object_id = "object_id";
			public const string parameter_id = "parameter_id";
			public const string parameterGroup_id = "parameterGroup_id";
			public const string linked_from = "linked_from";
			public const string unit_override = "unit_override";

			public static int Count
			{ 
			get { return 5; }
				}
			}

		public class SQLColumns
		{
			public const string object_id = "[object_id]";
			public const string parameter_id = "[parameter_id]";
			public const string parameterGroup_id = "[parameterGroup_id]";
			public const string linked_from = "[linked_from]";
			public const string unit_override = "[unit_override]";
		}
		public virtual int object_id
		{
			get
			{
				return f_object_id;
			}
			set
			{
				f_object_id = value;
			}
		}

		public virtual int parameter_id
		{
			get
			{
				return f_parameter_id;
			}
			set
			{
				f_parameter_id = value;
			}
		}

		public virtual int parameterGroup_id
		{
			get
			{
				return f_parameterGroup_id;
			}
			set
			{
				f_parameterGroup_id = value;
			}
		}

		public virtual int linked_from
		{
			get
			{
				return f_linked_from;
			}
			set
			{
				f_linked_from = value;
			}
		}

		public virtual int unit_override
		{
			get
			{
				return f_unit_override;
			}
			set
			{
				f_unit_override = value;
			}
		}

		// Constructors
		public _T_objectSpecification() : base("objectSpecification")
		{
			Reset();
		}

		public _T_objectSpecification(ISIDBProvider provider)
			: base(provider, "objectSpecification")
		{
			Reset();
		}

		#region Serializable
		public _T_objectSpecification(SerializationInfo info, StreamingContext context)
			: base("objectSpecification")
		{
			f_object_id = info.GetInt32("0");
			f_parameter_id = info.GetInt32("1");
			f_parameterGroup_id = info.GetInt32("2");
			f_linked_from = info.GetInt32("3");
			f_unit_override = info.GetInt32("4");
		}

		public _T_objectSpecification(object[] data)
			: this(data, 0)
		{
		}

		/// <summary>
		/// Each record takes Columns.Count slots starting at offset, which is 5 here.
		/// </summary>
		public _T_objectSpecification(object[] data, int offset)
			: base("objectSpecification")
		{
			f_object_id = (int)data[offset];
			f_parameter_id = (int)data[1 + offset];
			f_parameterGroup_id = (int)data[2 + offset];
			f_linked_from = (int)data[3 + offset];
			f_unit_override = (int)data[4 + offset];
		}
		
		#endregion

		/// <summary>
		/// ISIDBProvider constructor that requires an already existing connection.
		/// Also loads the dataset with the specified id (object is empty if key is zero; an error is raised if the object isn't found).
		/// </summary>
		public _T_objectSpecification(ISIDBProvider provider, int Object_id)
			: base(provider, "objectSpecification")
		{
			// An Object_id of 0 gives an empty object, and any other id must load or EC_NOT_FOUND
			// is raised.
			if (Object_id != 0)
			{
				if (!Load(Object_id))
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
			info.AddValue("0", f_object_id);
			info.AddValue("1", f_parameter_id);
			info.AddValue("2", f_parameterGroup_id);
			info.AddValue("3", f_linked_from);
			info.AddValue("4", f_unit_override);
		}

		public virtual object[] GetSerializationData()
		{
			object[] data =
				{
					f_object_id, 
					f_parameter_id, 
					f_parameterGroup_id, 
					f_linked_from, 
					f_unit_override, 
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
				case "object_id":
					f_object_id = (int) v;
					break;
				case "parameter_id":
					f_parameter_id = (int) v;
					break;
				case "parameterGroup_id":
					f_parameterGroup_id = (int) v;
					break;
				case "linked_from":
					f_linked_from = (int) v;
					break;
				case "unit_override":
					f_unit_override = (int) v;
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
				case "object_id":
					return f_object_id;
				case "parameter_id":
					return f_parameter_id;
				case "parameterGroup_id":
					return f_parameterGroup_id;
				case "linked_from":
					return f_linked_from;
				case "unit_override":
					return f_unit_override;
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
			f_object_id = 0;
			f_parameter_id = 0;
			f_parameterGroup_id = 0;
			f_linked_from = 0;
			f_unit_override = 0;
		}

		/// <summary>
		/// Loads a row and puts it in the object.
		/// </summary>
		/// <param name="Object_id">The requested row key.</param>
		/// <returns>True if the entry was found, otherwise false.</returns>
		public bool Load(int Object_id)
		{
			// The key is assigned even if no row is found afterwards.
			object_id = Object_id;

			string filter = "[object_id]=" + ToSql(Object_id);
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
			str.Append(" FROM [objectSpecification] ");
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
			// Expects the five table columns in declaration order from startColumn on.
			f_object_id = reader.GetInt32(startColumn);
			f_parameter_id = reader.GetInt32(startColumn + 1);
			f_parameterGroup_id = reader.GetInt32(startColumn + 2);
			f_linked_from = reader.GetInt32(startColumn + 3);
			f_unit_override = reader.GetInt32(startColumn + 4);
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

			str.Append("INSERT INTO [objectSpecification] ");

			str.Append("(");
			str.Append("[object_id], [parameter_id], [parameterGroup_id], [linked_from], [unit_override]");
			str.Append(")");

			// Unlike the parameter table, no key is generated here, so object_id must be set
			// before Insert.
			str.Append(" VALUES (");
			str.Append(f_object_id.ToString());
			str.Append(", " + f_parameter_id.ToString());
			str.Append(", " + f_parameterGroup_id.ToString());
			str.Append(", " + f_linked_from.ToString());
			str.Append(", " + f_unit_override.ToString());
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
			
			str.Append("UPDATE [objectSpecification] SET ");
			str.Append("[parameter_id]=" + ToSql(f_parameter_id));
			str.Append(", [parameterGroup_id]=" + ToSql(f_parameterGroup_id));
			str.Append(", [linked_from]=" + ToSql(f_linked_from));
			str.Append(", [unit_override]=" + ToSql(f_unit_override));

			// Every row with this object_id is updated and the affected count is returned.
			string filter = "[object_id]=" + f_object_id.ToString();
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
			string filter = "[object_id]=" + f_object_id.ToString();
			string sql = "DELETE FROM [objectSpecification] WHERE " + filter;
			// Raises EC_NOT_FOUND when no row matched object_id.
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
