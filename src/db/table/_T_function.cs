namespace db.table {
	/*      machine-generated         */
    using core;
    using core.res;
	using System.Data;
	using System.Text;
	using System;
	using System.Runtime.Serialization;
	using core.db;
	using core.web;



    [Serializable()]
	public partial class _T_function : DBBaseObject, ISerializable, IViewStateSerializable
	{
		/// <summary>
		/// Columns for the table.
		/// </summary>
		public class Columns
		{
			public const string id = "id";
			public const string item_id = "item_id";
			public const string version_id = "version_id";
			public const string measurement_id_air = "measurement_id_air";
			public const string measurement_id_sound = "measurement_id_sound";
			public const string inlet_diameter = "inlet_diameter";
			public const string outlet_diameter = "outlet_diameter";
			public const string standard = "standard";
			public const string calculation = "calculation";
			public const string item_type = "item_type";
			public const string session_id = "session_id";

			/// <summary>
			/// The total number of columns
			/// </summary>
			public static int Count { get { return 11; } }

		}

		/// <summary>
		/// Columns containing the SQL names of the table column.
		/// </summary>
		public class SQLColumns
		{
			public const string id = "[id]";
			public const string item_id = "[item_id]";
			public const string version_id = "[version_id]";
			public const string measurement_id_air = "[measurement_id_air]";
			public const string measurement_id_sound = "[measurement_id_sound]";
			public const string inlet_diameter = "[inlet_diameter]";
			public const string outlet_diameter = "[outlet_diameter]";
			public const string standard = "[standard]";
			public const string calculation = "[calculation]";
			public const string item_type = "[item_type]";
			public const string session_id = "[session_id]";

		}


        // member variables for for all columns in table, moreover add accessors/modifiers
		protected int	f_id;
		protected int	f_item_id;
		protected int	f_version_id;
		protected int	f_measurement_id_air;
		protected int	f_measurement_id_sound;
		protected double	f_inlet_diameter;
		protected double	f_outlet_diameter;
		protected FunctionStandard	f_standard;
		protected FunctionCalculation	f_calculation;
		protected FunctionItemType	f_item_type;
		protected int	f_session_id;

		#region Accessors

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int id { get { return f_id; } set { f_id = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int item_id { get { return f_item_id; } set { f_item_id = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int version_id { get { return f_version_id; } set { f_version_id = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int measurement_id_air { get { return f_measurement_id_air; } set { f_measurement_id_air = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int measurement_id_sound { get { return f_measurement_id_sound; } set { f_measurement_id_sound = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual double inlet_diameter { get { return f_inlet_diameter; } set { f_inlet_diameter = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual double outlet_diameter { get { return f_outlet_diameter; } set { f_outlet_diameter = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual FunctionStandard standard { get { return f_standard; } set { f_standard = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual FunctionCalculation calculation { get { return f_calculation; } set { f_calculation = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual FunctionItemType item_type { get { return f_item_type; } set { f_item_type = value; } }

        /// <summary>
        /// Gets or sets the value for this property
        /// </summary>
		public virtual int session_id { get { return f_session_id; } set { f_session_id = value; } }

		#endregion

        /// <summary>
        /// Create a new row
        /// </summary>
		public _T_function()
            : base("function")
		{
			Reset();
		}

        /// <summary>
        /// Create a new row
        /// </summary>
        /// <param name="provider"></param>
		public _T_function(ISIDBProvider provider)
			: base(provider, "function")
		{
			Reset();
		}
		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">Information about the streaming context.</param>
		public _T_function(SerializationInfo info, StreamingContext context)
			: base("function")
		{
			// The keys "0" to "10" follow column order and must match GetObjectData. The enums are
			// stored as Int16.
			f_id = info.GetInt32("0");
			f_item_id = info.GetInt32("1");
			f_version_id = info.GetInt32("2");
			f_measurement_id_air = info.GetInt32("3");
			f_measurement_id_sound = info.GetInt32("4");
			f_inlet_diameter = info.GetDouble("5");
			f_outlet_diameter = info.GetDouble("6");
			f_standard = (FunctionStandard) info.GetInt16("7");
			f_calculation = (FunctionCalculation) info.GetInt16("8");
			f_item_type = (FunctionItemType) info.GetInt16("9");
			f_session_id = info.GetInt32("10");
		}

        /// <summary>
        /// Create a new instance and initialize it with the given data.
        /// </summary>
        /// <param name="data">The data to initialize the instance with.</param>
        public _T_function(object[] data) : this(data, 0)
        {
        }

        /// <summary>
        /// Create a new instance and initialize it with the given data.
        /// </summary>
        /// <param name="data">The data to initialize the instance with.</param>
        /// <param name="offset">The offset in the array to start at.</param>
        public _T_function(object[] data, int offset)
            : base("function")
		{
			// The array must hold at least offset + 11 items in column order, with exact boxed
			// types: int, double, and short for the enums. Any other boxed type throws
			// InvalidCastException on unboxing.
			f_id = (int)data[0 + offset];
			f_item_id = (int)data[1 + offset];
			f_version_id = (int)data[2 + offset];
			f_measurement_id_air = (int)data[3 + offset];
			f_measurement_id_sound = (int)data[4 + offset];
			f_inlet_diameter = (double)data[5 + offset];
			f_outlet_diameter = (double)data[6 + offset];
			f_standard = (FunctionStandard) (short)data[7 + offset];
			f_calculation = (FunctionCalculation) (short)data[8 + offset];
			f_item_type = (FunctionItemType) (short)data[9 + offset];
			f_session_id = (int)data[10 + offset];
		}

        /// <summary>
        /// Load the data identified by the given id.
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="Id">The id of the row to load.</param>
        public _T_function(ISIDBProvider provider, int Id)
            : base(provider, "function")
		{
			// An Id of 0 means a new empty row, and the fields are reset. A nonzero Id that is not
			// found raises EC_NOT_FOUND.
			if (Id != 0)
			{
				if (!Load(Id))
				{
					SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND, new GUIResourceString("error.not_found"));
				}
                // This return skips Reset, so the fields loaded by Load are not cleared.
                return;
			}
			Reset();
		}

		/// <summary>
		/// Gets the serialization data for this instance.
		/// </summary>
		/// <param name="info">The two tupled list.</param>
		/// <param name="context">Information about the streaming context.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The keys and the short casts of the enums must stay in step with the serialization
			// constructor.
			info.AddValue("0", f_id);
			info.AddValue("1", f_item_id);
			info.AddValue("2", f_version_id);
			info.AddValue("3", f_measurement_id_air);
			info.AddValue("4", f_measurement_id_sound);
			info.AddValue("5", f_inlet_diameter);
			info.AddValue("6", f_outlet_diameter);
			info.AddValue("7", (short)f_standard);
			info.AddValue("8", (short)f_calculation);
			info.AddValue("9", (short)f_item_type);
			info.AddValue("10", f_session_id);
		}

        /// <summary>
        /// Creates and returns an array that can be used to serialize this object.
        /// </summary>
        /// <returns></returns>
        public virtual object[] GetSerializationData()
		{
			
			// The order and types here must match the object[] constructor, which reads these
			// values back by position.
			return new object[] {
								f_id,
								f_item_id,
								f_version_id,
								f_measurement_id_air,
								f_measurement_id_sound,
								f_inlet_diameter,
								f_outlet_diameter,
								(short)f_standard,
								(short)f_calculation,
								(short)f_item_type,
								f_session_id
								};
		}

        /// <summary>
        /// Sets a property by its name.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="v">The object to set the property to.</param>
		public void SetProperty(string propertyName, object v)
		{
			// The names must match the Columns constants. An unknown name throws
			// InvalidOperationException, and a value of the wrong boxed type throws on the cast.
			switch (propertyName)
			{
				case "id"	:	f_id = (int)v; break;
				case "item_id"	:	f_item_id = (int)v; break;
				case "version_id"	:	f_version_id = (int)v; break;
				case "measurement_id_air"	:	f_measurement_id_air = (int)v; break;
				case "measurement_id_sound"	:	f_measurement_id_sound = (int)v; break;
				case "inlet_diameter"	:	f_inlet_diameter = (double)v; break;
				case "outlet_diameter"	:	f_outlet_diameter = (double)v; break;
				case "standard"	:	f_standard = (FunctionStandard)v; break;
				case "calculation"	:	f_calculation = (FunctionCalculation)v; break;
				case "item_type"	:	f_item_type = (FunctionItemType)v; break;
				case "session_id"	:	f_session_id = (int)v; break;
				default: throw new System.InvalidOperationException("Invalid property name: " + propertyName);
			}
		}
        /// <summary>
        /// Gets
        /// </summary>
        /// <param name="sPropName"></param>
        public object GetProperty(string sPropName)
		{
			switch (sPropName)
			{
				case "id"	:	return f_id;
				case "item_id"	:	return f_item_id;
				case "version_id"	:	return f_version_id;
				case "measurement_id_air"	:	return f_measurement_id_air;
				case "measurement_id_sound"	:	return f_measurement_id_sound;
				case "inlet_diameter"	:	return f_inlet_diameter;
				case "outlet_diameter"	:	return f_outlet_diameter;
				case "standard"	:	return f_standard;
				case "calculation"	:	return f_calculation;
				case "item_type"	:	return f_item_type;
				case "session_id"	:	return f_session_id;
				default: throw new System.InvalidOperationException("Invalid property name: " + sPropName);
			}
		}

        /// <summary>
        /// Reset all fields.
        /// </summary>
		public void Reset()
		{
			f_id = 0;
			f_item_id = 0;
			f_version_id = 0;
			f_measurement_id_air = 0;
			f_measurement_id_sound = 0;
			f_inlet_diameter = 0;
			f_outlet_diameter = 0;
			f_standard = FunctionStandard.None;
			f_calculation = FunctionCalculation.None;
			f_item_type = FunctionItemType.None;
			f_session_id = 0;
		}
	
        /// <summary>
        /// Loads the data identified by the given id.
        /// </summary>
        /// <param name="Id">The id of the row to load.</param>
        /// <returns>True if the row was loaded.</returns>
		public bool Load(int Id)
		{
			// id is set before the query, so it keeps the requested value even when no row is
			// found.
			this.id = Id;
			
			string filter = "[id]=" + ToSql(Id);
			return LoadOnWhere(filter);
		}

        /// <summary>
        /// Loads the data identified by the given SQL filter.
        /// </summary>
        /// <param name="filter">The SQL filter to load the data with.</param>
        /// <returns>True if the row was loaded.</returns>
		public bool LoadOnWhere(string filter)
		{
			
			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT *");
			sql.Append(" FROM [function] ");
			// The filter is appended as raw SQL text, so the caller is responsible for its
			// content.
			sql.Append(" WHERE " + filter);
			
			return LoadOnSql(sql.ToString());
		}

        /// <summary>
        /// Reads the data from the reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="startColumn"></param>
        public override void Read(IDataReader reader, int startColumn)
		{
			// The reader's columns must be in table order starting at startColumn. The enum
			// columns are read as Int16, and a DBNull in any column throws.
			f_id = reader.GetInt32(startColumn);
			f_item_id = reader.GetInt32(startColumn+1);
			f_version_id = reader.GetInt32(startColumn+2);
			f_measurement_id_air = reader.GetInt32(startColumn+3);
			f_measurement_id_sound = reader.GetInt32(startColumn+4);
			f_inlet_diameter = reader.GetDouble(startColumn+5);
			f_outlet_diameter = reader.GetDouble(startColumn+6);
			f_standard = (FunctionStandard) reader.GetInt16(startColumn+7);
			f_calculation = (FunctionCalculation) reader.GetInt16(startColumn+8);
			f_item_type = (FunctionItemType) reader.GetInt16(startColumn+9);
			f_session_id = reader.GetInt32(startColumn+10);
		}

        /// <summary>
        /// Inserts the current object into the database.
        /// </summary>
        public virtual void Insert()
		{
			
			// The hooks always run in this order: normalise, auto-validate, then validate. An
			// exception from any of them stops the insert before SQL is built.
			this.BeforeValidate(ESqlOperationType.OP_INSERT);
			this.AutoValidate(ESqlOperationType.OP_INSERT);
			this.Validate(ESqlOperationType.OP_INSERT);
			StringBuilder sql = new StringBuilder();
			sql.Append("INSERT INTO [function] ");
			sql.Append("(");
			sql.Append("[id], [item_id], [version_id], [measurement_id_air], [measurement_id_sound], [inlet_diameter], [outlet_diameter], [standard], [calculation], [item_type], [session_id]");
			sql.Append(")");
			// An id of 0 means the id has not been assigned yet. NextId is taken only at insert
			// time, so the object holds the new id even if the command later fails.
			if (f_id == 0)
			{
				f_id = NextId;
			}
			
			sql.Append(" VALUES (");
			sql.Append(f_id.ToString());
			sql.Append(", " + f_item_id.ToString());
			sql.Append(", " + f_version_id.ToString());
			sql.Append(", " + f_measurement_id_air.ToString());
			sql.Append(", " + f_measurement_id_sound.ToString());
			sql.Append(", " + ToSql(f_inlet_diameter));
			sql.Append(", " + ToSql(f_outlet_diameter));
			// The enums are written as their integer values, matching the Int16 reads in Read.
			sql.Append(", " + ((int)f_standard).ToString());
			sql.Append(", " + ((int)f_calculation).ToString());
			sql.Append(", " + ((int)f_item_type).ToString());
			sql.Append(", " + f_session_id.ToString());
			sql.Append(")");
			
			DB.ExecuteCommand(sql.ToString());
		}

        /// <summary>
        /// Creates a SQL query for updating the row in the database.
        /// </summary>
        /// <returns>The number of affected rows.</returns>
		public virtual int Update()
		{
			
			this.BeforeValidate(ESqlOperationType.OP_UPDATE);
			this.AutoValidate(ESqlOperationType.OP_UPDATE);
			this.Validate(ESqlOperationType.OP_UPDATE);
			StringBuilder sql = new StringBuilder();
			sql.Append("UPDATE [function] SET ");
			sql.Append("[item_id]=" + ToSql(f_item_id));
			sql.Append(", [version_id]=" + ToSql(f_version_id));
			sql.Append(", [measurement_id_air]=" + ToSql(f_measurement_id_air));
			sql.Append(", [measurement_id_sound]=" + ToSql(f_measurement_id_sound));
			sql.Append(", [inlet_diameter]=" + ToSql(f_inlet_diameter));
			sql.Append(", [outlet_diameter]=" + ToSql(f_outlet_diameter));
			sql.Append(", [standard]=" + ((int)f_standard).ToString());
			sql.Append(", [calculation]=" + ((int)f_calculation).ToString());
			sql.Append(", [item_type]=" + ((int)f_item_type).ToString());
			sql.Append(", [session_id]=" + ToSql(f_session_id));
			
			// The WHERE clause uses the current f_id. An id of 0 updates no row, and the count of
			// affected rows is returned so the caller can check this.
			string where = "[id]=" + f_id.ToString();
			sql.Append(" WHERE " + where);
			
			return DB.ExecuteCommand(sql.ToString());
		}

        /// <summary>
        /// Deletes the row with the current id from the database.
        /// </summary>
		public virtual void Delete()
		{
			string where = "[id]=" + f_id.ToString();
			string sql = "DELETE FROM [function] WHERE " + where;
			
			// Affecting no rows is treated as not found and raises an error, instead of succeeding
			// silently.
			if (DB.ExecuteCommand(sql) < 1)
			{
				SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND);
			}
		}

        /// <summary>
        /// Validates the fields of the table.
        /// </summary>
        /// <param name="eOpType">The operation type.</param>
        public virtual void Validate(ESqlOperationType eOpType)
		{
			//Override this method in the inherited class
		}
        /// <summary>
        /// Functions that must be executed before the validation.
        /// </summary>
        /// <param name="eOpType">The operation type.</param>
        public virtual void BeforeValidate(ESqlOperationType eOpType)
		{
			//Override this method in the inherited class
			NormalizeFields();
		}

        /// <summary>
        /// BeforeValidate calls this before validation, so subclasses can adjust fields before they
        /// are checked and written.
        /// </summary>
        public virtual void NormalizeFields()
		{
			//Override this method in the inherited class
		}

        /// <summary>
        /// Automatical validation according to column attributes.
        /// </summary>
        /// <param name="eOpType"></param>
		public virtual void AutoValidate(ESqlOperationType eOpType)
		{
			// Override this method in the inherited class
		}

	}
}
