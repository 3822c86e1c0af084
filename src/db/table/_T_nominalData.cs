using System;

/// <summary>
/// SystemGenerated
/// </summary>
namespace db.table
{
	/// <summary>
	/// Class mapping on database table nominalData.
	/// </summary>
	[Serializable]
	public class _T_nominalData : core.db.DBBaseObject, System.Runtime.Serialization.ISerializable, core.web.IViewStateSerializable
	{
		/// <summary>
		/// Column names in database table nominalData.
		/// </summary>
		public class Columns
		{
			/// <summary>
			/// Names match the database column names exactly, so a rename here must also be made in
			/// the table and in the column list of Insert.
			/// </summary>
			public const string item_id = "item_id";
			public const string version_id = "version_id";
			public const string voltage = "voltage";
			public const string voltageText = "voltageText";
			public const string phase = "phase";
			public const string frequency = "frequency";
			public const string weight = "weight";
			public const string enclosure = "enclosure";
			public const string insulation = "insulation";
			public const string capacitor = "capacitor";
			public const string power = "power";
			public const string current = "current";
			public const string rpm = "rpm";
			public const string max_air_flow = "max_air_flow";
			public const string sound_pressure_level = "sound_pressure_level";
			public const string max_air_temp = "max_air_temp";
			public const string min_air_flow = "min_air_flow";
			public const string fan_motor_power = "fan_motor_power";
			public const string electric_heating_power = "electric_heating_power";
			public const string fuse = "fuse";
			public const string heating_power = "heating_power";
			public const string fuse_heater = "fuse_heater";


			/// <summary>
			/// Number of columns.
			/// </summary>
			public static int Count { get { return 22; } }

		}

		/// <summary>
		/// SQL string to database table nominalData.
		/// </summary>
		public class SQLColumns
		{
			/// <summary>
			/// Bracketed forms of the same names, for direct use inside SQL text so that names such
			/// as "current" are read as identifiers.
			/// </summary>
			public const string item_id = "[item_id]";
			public const string version_id = "[version_id]";
			public const string voltage = "[voltage]";
			public const string voltageText = "[voltageText]";
			public const string phase = "[phase]";
			public const string frequency = "[frequency]";
			public const string weight = "[weight]";
			public const string enclosure = "[enclosure]";
			public const string insulation = "[insulation]";
			public const string capacitor = "[capacitor]";
			public const string power = "[power]";
			public const string current = "[current]";
			public const string rpm = "[rpm]";
			public const string max_air_flow = "[max_air_flow]";
			public const string sound_pressure_level = "[sound_pressure_level]";
			public const string max_air_temp = "[max_air_temp]";
			public const string min_air_flow = "[min_air_flow]";
			public const string fan_motor_power = "[fan_motor_power]";
			public const string electric_heating_power = "[electric_heating_power]";
			public const string fuse = "[fuse]";
			public const string heating_power = "[heating_power]";
			public const string fuse_heater = "[fuse_heater]";
		}

		/// <summary>
		/// Only the two key ids are typed; every other column is kept as object so a database NULL
		/// can be held as DBNull without a nullable type.
		/// </summary>
		protected int			f_item_id;
		protected int			f_version_id;
		/// <summary>
		/// There is no field for voltageText, so that column is never read, kept or written back by
		/// this class.
		/// </summary>
		protected object			f_voltage;
		protected object			f_phase;
		protected object			f_frequency;
		protected object			f_weight;
		protected object			f_enclosure;
		protected object			f_insulation;
		protected object			f_capacitor;
		protected object			f_power;
		protected object			f_current;
		protected object			f_rpm;
		protected object			f_max_air_flow;
		protected object			f_sound_pressure_level;
		protected object			f_max_air_temp;
		protected object			f_min_air_flow;
		protected object			f_fan_motor_power;
		protected object			f_electric_heating_power;
		protected object			f_fuse;
		protected object			f_heating_power;
		protected object			f_fuse_heater;

		public virtual int item_id
		{
			get { return f_item_id; }
			set { f_item_id = value; }
		}

		public virtual int version_id
		{
			get { return f_version_id; }
			set { f_version_id = value; }
		}

		public virtual object voltage
		{
			get { return f_voltage; }
			set { f_voltage = value; }
		}

		public virtual object phase
		{
			get { return f_phase; }
			set { f_phase = value; }
		}

		public virtual object frequency
		{
			get { return f_frequency; }
			set { f_frequency = value; }
		}

		public virtual object weight
		{
			get { return f_weight; }
			set { f_weight = value; }
		}

		public virtual object enclosure
		{
			get { return f_enclosure; }
			set { f_enclosure = value; }
		}

		public virtual object insulation
		{
			get { return f_insulation; }
			set { f_insulation = value; }
		}

		public virtual object capacitor
		{
			get { return f_capacitor; }
			set { f_capacitor = value; }
		}

		public virtual object power
		{
			get { return f_power; }
			set { f_power = value; }
		}

		public virtual object current
		{
			get { return f_current; }
			set { f_current = value; }
		}

		public virtual object rpm
		{
			get { return f_rpm; }
			set { f_rpm = value; }
		}

		public virtual object max_air_flow
		{
			get { return f_max_air_flow; }
			set { f_max_air_flow = value; }
		}

		public virtual object sound_pressure_level
		{
			get { return f_sound_pressure_level; }
			set { f_sound_pressure_level = value; }
		}

		public virtual object max_air_temp
		{
			get { return f_max_air_temp; }
			set { f_max_air_temp = value; }
		}

		public virtual object min_air_flow
		{
			get { return f_min_air_flow; }
			set { f_min_air_flow = value; }
		}

		public virtual object fan_motor_power
		{
			get { return f_fan_motor_power; }
			set { f_fan_motor_power = value; }
		}

		public virtual object electric_heating_power
		{
			get { return f_electric_heating_power; }
			set { f_electric_heating_power = value; }
		}

		public virtual object fuse
		{
			get { return f_fuse; }
			set { f_fuse = value; }
		}

		public virtual object heating_power
		{
			get { return f_heating_power; }
			set { f_heating_power = value; }
		}

		public virtual object fuse_heater
		{
			get { return f_fuse_heater; }
			set { f_fuse_heater = value; }
		}

		/// <summary>
		/// Initialize new instance and set default values.
		/// </summary>
		public _T_nominalData()
			: base("nominalData")
		{
			Reset();
		}

		/// <summary>
		/// Initialize new instance with database provider. The provider can be null.
		/// </summary>
		/// <param name="provider">The database provider. If null the default provider is used.</param>
		public _T_nominalData(core.db.ISIDBProvider provider)
			: base(provider, "nominalData")
		{
			Reset();
		}

		/// <summary>
		/// Initialize instance from serialized data (clone).
		/// </summary>
		public _T_nominalData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base("nominalData")
		{

			// Keys "0" to "20" must match GetObjectData one for one; a key added, dropped or
			// renumbered on either side breaks cloning.
			f_item_id	= info.GetInt32(	"0" );
			f_version_id	= info.GetInt32(	"1" );
			// The object fields are read back as stored, so DBNull and null stay as they were.
			f_voltage	= info.GetValue(	"2", typeof(object) );
			f_phase	= info.GetValue(	"3", typeof(object) );
			f_frequency	= info.GetValue(	"4", typeof(object) );
			f_weight	= info.GetValue(	"5", typeof(object) );
			f_enclosure	= info.GetValue(	"6", typeof(object) );
			f_insulation	= info.GetValue(	"7", typeof(object) );
			f_capacitor	= info.GetValue(	"8", typeof(object) );
			f_power	= info.GetValue(	"9", typeof(object) );
			f_current	= info.GetValue(	"10", typeof(object) );
			f_rpm	= info.GetValue(	"11", typeof(object) );
			f_max_air_flow	= info.GetValue(	"12", typeof(object) );
			f_sound_pressure_level	= info.GetValue(	"13", typeof(object) );
			f_max_air_temp	= info.GetValue(	"14", typeof(object) );
			f_min_air_flow	= info.GetValue(	"15", typeof(object) );
			f_fan_motor_power	= info.GetValue(	"16", typeof(object) );
			f_electric_heating_power	= info.GetValue(	"17", typeof(object) );
			f_fuse	= info.GetValue(	"18", typeof(object) );
			f_heating_power	= info.GetValue(	"19", typeof(object) );
			f_fuse_heater	= info.GetValue(	"20", typeof(object) );

		}
		
		/// <summary>
		/// Initialize object from list with data.
		/// </summary>
		/// <param name="data">List with data.</param>
		public _T_nominalData ( object[] data )
		: this(data, 0)
		{
		}

		/// <summary>
		/// Initialize object from list with data starting at specified offset.
		/// </summary>
		/// <param name="data">List with data.</param>
		/// <param name="offset">Column offset. Number of columns to skip.</param>
		public _T_nominalData ( object[] data, int offset )
			: base("nominalData")
		{
		
			// The array follows the table layout with voltageText at index 3, so index 3 is
			// skipped and phase is read from index 4; the array must hold at least 22 elements
			// after the offset.
			f_item_id	= (int)		data[0 + offset];
			f_version_id	= (int)		data[1 + offset];
			// With offset 5 and 22 columns, item_id is data[5] and fuse_heater is data[26].
			f_voltage	= 		data[2 + offset];
			f_phase	= 		data[4 + offset];
			f_frequency	= 		data[5 + offset];
			f_weight	= 		data[6 + offset];
			f_enclosure	= 		data[7 + offset];
			f_insulation	= 		data[8 + offset];
			f_capacitor	= 		data[9 + offset];
			f_power	= 		data[10 + offset];
			f_current	= 		data[11 + offset];
			f_rpm	= 		data[12 + offset];
			f_max_air_flow	= 		data[13 + offset];
			f_sound_pressure_level	= 		data[14 + offset];
			f_max_air_temp	= 		data[15 + offset];
			f_min_air_flow	= 		data[16 + offset];
			f_fan_motor_power	= 		data[17 + offset];
			f_electric_heating_power	= 		data[18 + offset];
			f_fuse	= 		data[19 + offset];
			f_heating_power	= 		data[20 + offset];
			f_fuse_heater	= 		data[21 + offset];

		}
		
		/// <summary>
		/// Serialize instance (GetObjectData) for clone.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{

			// Same key numbering as the deserializing constructor; the object fields are stored
			// boxed as they stand.
			info.AddValue("0", f_item_id );
			info.AddValue("1", f_version_id );
			info.AddValue("2", f_voltage );
			info.AddValue("3", f_phase );
			info.AddValue("4", f_frequency );
			info.AddValue("5", f_weight );
			info.AddValue("6", f_enclosure );
			info.AddValue("7", f_insulation );
			info.AddValue("8", f_capacitor );
			info.AddValue("9", f_power );
			info.AddValue("10", f_current );
			info.AddValue("11", f_rpm );
			info.AddValue("12", f_max_air_flow );
			info.AddValue("13", f_sound_pressure_level );
			info.AddValue("14", f_max_air_temp );
			info.AddValue("15", f_min_air_flow );
			info.AddValue("16", f_fan_motor_power );
			info.AddValue("17", f_electric_heating_power );
			info.AddValue("18", f_fuse );
			info.AddValue("19", f_heating_power );
			info.AddValue("20", f_fuse_heater );
		}
		
		/// <summary>
		/// Serialize data.
		/// </summary>
		public virtual object[] GetSerializationData()
		{
			// The array follows the 22-slot table layout the object[] constructor reads; voltageText
			// has no field, so its slot at index 3 is null.
			return new object[] {
									f_item_id,
									f_version_id,
									f_voltage,
									null,
									f_phase,
									f_frequency,
									f_weight,
									f_enclosure,
									f_insulation,
									f_capacitor,
									f_power,
									f_current,
									f_rpm,
									f_max_air_flow,
									f_sound_pressure_level,
									f_max_air_temp,
									f_min_air_flow,
									f_fan_motor_power,
									f_electric_heating_power,
									f_fuse,
									f_heating_power,
									f_fuse_heater};
		}

		/// <summary>
		/// Set object property using property name.
		/// </summary>
		/// <param name="propertyName">Name of property. Case sensitive.</param>
		/// <param name="v">Property value.</param>
		public void SetProperty(string propertyName, object v)
		{
			// Names are case sensitive and must equal the field names without the "f_" prefix; any
			// other name, voltageText included, throws.
			switch (propertyName)
			{
				case "item_id":
					// The cast throws when v is not a boxed int, DBNull and other numeric types
					// included.
					f_item_id = (int)v;
					break;
				case "version_id":
					f_version_id = (int)v;
					break;
				case "voltage":
					f_voltage = v;
					break;
				case "phase":
					f_phase = v;
					break;
				case "frequency":
					f_frequency = v;
					break;
				case "weight":
					f_weight = v;
					break;
				case "enclosure":
					f_enclosure = v;
					break;
				case "insulation":
					f_insulation = v;
					break;
				case "capacitor":
					f_capacitor = v;
					break;
				case "power":
					f_power = v;
					break;
				case "current":
					f_current = v;
					break;
				case "rpm":
					f_rpm = v;
					break;
				case "max_air_flow":
					f_max_air_flow = v;
					break;
				case "sound_pressure_level":
					f_sound_pressure_level = v;
					break;
				case "max_air_temp":
					f_max_air_temp = v;
					break;
				case "min_air_flow":
					f_min_air_flow = v;
					break;
				case "fan_motor_power":
					f_fan_motor_power = v;
					break;
				case "electric_heating_power":
					f_electric_heating_power = v;
					break;
				case "fuse":
					f_fuse = v;
					break;
				case "heating_power":
					f_heating_power = v;
					break;
				case "fuse_heater":
					f_fuse_heater = v;
					break;
				default:
					throw new System.InvalidOperationException("Invalid property name: " + propertyName);
			}
			return;
		}

		/// <summary>
		/// Get object property using property name.
		/// </summary>
		/// <param name="sPropName">Name of property. Case sensitive.</param>
		/// <returns>Property value.</returns>
		public object GetProperty(string sPropName)
		{
			// Uses the same name set as SetProperty; an unknown name throws rather than returning
			// null.
			switch (sPropName)
			{
				case "item_id":
					return f_item_id;
				case "version_id":
					return f_version_id;
				case "voltage":
					return f_voltage;
				case "phase":
					return f_phase;
				case "frequency":
					return f_frequency;
				case "weight":
					return f_weight;
				case "enclosure":
					return f_enclosure;
				case "insulation":
					return f_insulation;
				case "capacitor":
					return f_capacitor;
				case "power":
					return f_power;
				case "current":
					return f_current;
				case "rpm":
					return f_rpm;
				case "max_air_flow":
					return f_max_air_flow;
				case "sound_pressure_level":
					return f_sound_pressure_level;
				case "max_air_temp":
					return f_max_air_temp;
				case "min_air_flow":
					return f_min_air_flow;
				case "fan_motor_power":
					return f_fan_motor_power;
				case "electric_heating_power":
					return f_electric_heating_power;
				case "fuse":
					return f_fuse;
				case "heating_power":
					return f_heating_power;
				case "fuse_heater":
					return f_fuse_heater;
				default:
					throw new System.InvalidOperationException("Invalid property name: " + sPropName);
			}
		}

		/// <summary>
		/// Reset properties.
		/// </summary>
		public void Reset()
		{
			// Only the key ids get defaults; the object fields stay null until they are read or
			// set.
			f_item_id = 0;
			f_version_id = 0;
		}

		/// <summary>
		/// Load record from database using primary key to search for record.
		/// </summary>
		/// <returns>
		/// True if record is found and loaded, else false.
		/// </returns>
		public bool Load()
		{
			// The key is the pair item_id, version_id the object holds.
			return LoadOnSql("SELECT * FROM [nominalData] WHERE [item_id]=@p0 and [version_id]=@p1", f_item_id, f_version_id);
		}

		/// <summary>
		/// Load record from database.
		/// </summary>
		/// <example>
		/// <code>
		/// bool found = LoadOnWhere(" column1 = " + value + " AND column2 = " + DBBaseObject.ToSql(value2));
		/// </code>
		/// </example>
		/// <param name="filter">
		/// WHERE clause to search for record. 
		/// Format: column1 = value and colum2 is null
		/// </param>
		/// <returns>
		/// True if record is found and loaded, else false.
		/// </returns>
		public bool LoadOnWhere(string filter)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("SELECT *");
			sb.Append(" FROM [nominalData] ");
			// The filter is appended as raw SQL text, so any values in it must already be
			// formatted with ToSql by the caller.
			sb.Append(" WHERE " + filter );
			return LoadOnSql(sb.ToString());
		}

		/// <summary>
		/// Read data from data reader.
		/// </summary>
		/// <param name="reader">Data reader</param>
		/// <param name="startColumn">Column index to start reading record</param>
		public override void Read(System.Data.IDataReader reader, int startColumn)
		{

			// Ordinals follow the column list from startColumn. voltageText, at position 3, has no
			// field, so it is skipped and phase is read from position 4.
			f_item_id	= reader.GetInt32(	startColumn + 0 );
			f_version_id	= reader.GetInt32(	startColumn + 1 );
			// GetValue returns DBNull for a NULL column, which is why these fields are typed
			// object.
			f_voltage	= reader.GetValue(	startColumn + 2 );
			f_phase	= reader.GetValue(	startColumn + 4 );
			f_frequency	= reader.GetValue(	startColumn + 5 );
			f_weight	= reader.GetValue(	startColumn + 6 );
			f_enclosure	= reader.GetValue(	startColumn + 7 );
			f_insulation	= reader.GetValue(	startColumn + 8 );
			f_capacitor	= reader.GetValue(	startColumn + 9 );
			f_power	= reader.GetValue(	startColumn + 10 );
			f_current	= reader.GetValue(	startColumn + 11 );
			f_rpm	= reader.GetValue(	startColumn + 12 );
			f_max_air_flow	= reader.GetValue(	startColumn + 13 );
			f_sound_pressure_level	= reader.GetValue(	startColumn + 14 );
			f_max_air_temp	= reader.GetValue(	startColumn + 15 );
			f_min_air_flow	= reader.GetValue(	startColumn + 16 );
			f_fan_motor_power	= reader.GetValue(	startColumn + 17 );
			f_electric_heating_power	= reader.GetValue(	startColumn + 18 );
			f_fuse	= reader.GetValue(	startColumn + 19 );
			f_heating_power	= reader.GetValue(	startColumn + 20 );
			f_fuse_heater	= reader.GetValue(	startColumn + 21 );

		}
		
		/// <summary>
		/// Insert (save new) record to database.
		/// </summary>
		public virtual void Insert()
		{
			// Order matters: normalizing first means AutoValidate and Validate see the trimmed
			// values.
			BeforeValidate(core.db.DBBaseObject.ESqlOperationType.OP_INSERT);           
			AutoValidate(core.db.DBBaseObject.ESqlOperationType.OP_INSERT);
			Validate(core.db.DBBaseObject.ESqlOperationType.OP_INSERT);

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("INSERT INTO [nominalData] ");
			sb.Append("(");
			// voltageText has no field, so it is left out and the row gets NULL for it.
			sb.Append("[item_id], [version_id], [voltage], [phase], [frequency], [weight], [enclosure], [insulation], [capacitor], [power], [current], [rpm], [max_air_flow], [sound_pressure_level], [max_air_temp], [min_air_flow], [fan_motor_power], [electric_heating_power], [fuse], [heating_power], [fuse_heater]");
			sb.Append(")");
			sb.Append(" VALUES (");
			// The int keys are written straight with ToString; every other value goes through
			// ToSql for quoting and NULL handling.
			sb.Append(f_item_id.ToString());
			sb.Append(", " + f_version_id.ToString());
			sb.Append(", " + ToSql(f_voltage));
			sb.Append(", " + ToSql(f_phase));
			sb.Append(", " + ToSql(f_frequency));
			sb.Append(", " + ToSql(f_weight));
			sb.Append(", " + ToSql(f_enclosure));
			sb.Append(", " + ToSql(f_insulation));
			sb.Append(", " + ToSql(f_capacitor));
			sb.Append(", " + ToSql(f_power));
			sb.Append(", " + ToSql(f_current));
			sb.Append(", " + ToSql(f_rpm));
			sb.Append(", " + ToSql(f_max_air_flow));
			sb.Append(", " + ToSql(f_sound_pressure_level));
			sb.Append(", " + ToSql(f_max_air_temp));
			sb.Append(", " + ToSql(f_min_air_flow));
			sb.Append(", " + ToSql(f_fan_motor_power));
			sb.Append(", " + ToSql(f_electric_heating_power));
			sb.Append(", " + ToSql(f_fuse));
			sb.Append(", " + ToSql(f_heating_power));
			sb.Append(", " + ToSql(f_fuse_heater));
			sb.Append(")");
			DB.ExecuteCommand(sb.ToString());
		}
		/// <summary>
		/// Validate data fields 
		/// </summary>
		/// <param name="eOpType"></param>
		public virtual void Validate(core.db.DBBaseObject.ESqlOperationType eOpType)
		{
		}

		/// <summary>
		/// Run before validate - set fixed fields, strip invalid characters, truncate...
		/// </summary>
		/// <param name="eOpType"></param>
		public virtual void BeforeValidate(core.db.DBBaseObject.ESqlOperationType eOpType)
		{
			// NormalizeFields is the hook subclasses override; overriding BeforeValidate without
			// calling base skips it.
			NormalizeFields();
		}

		/// <summary>Normalize fields like trim(f_xxx)</summary>
		public virtual void NormalizeFields()
		{
		}

		/// <summary>Set default values for insert and update, or rows version like f_user_modified.</summary>
		public virtual void AutoValidate(core.db.DBBaseObject.ESqlOperationType eOpType)
		{
		}


	}
}
