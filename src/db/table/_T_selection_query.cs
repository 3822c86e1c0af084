/*
 * Maps one row of the selection_query table to an object that keeps a separate null flag for every
 * nullable column, and moves that row between the database, .NET serialization and a flat object
 * array. Load builds a key filter, LoadOnWhere wraps it in a SELECT * statement and hands it to
 * LoadOnSql, and Read fills the fields from a data reader starting at a given column. Insert and
 * Update first run the BeforeValidate, AutoValidate and Validate hooks in that order, then build
 * SQL text from the fields and their flags; Delete runs no hook. The value fields and flags are
 * shared state: setters clear a flag, SetNull_ methods and Reset set it, and getters raise while
 * it is set. Column order is fixed across Read, the object array, the serialization keys and the
 * Columns and SQLColumns constants, and all of them must change together.
 */
using System;
using System.Data;
using System.Text;
using core.db;
using core.res;

namespace db.table
{	
	///<summary>
	///This is a auto generated Table Object class for the table _T_selection_query.
	///</summary>
	///<remarks>Fields  <ul>
	///<li>[id] int (4, 0)  NOT NULL</li>
	///<li>[typecol] smallint (2, 0)  NOT NULL</li>
	///<li>[air_flow] int (4, 0)  NULL</li>
	///<li>[static_pressure] int (4, 0)  NULL</li>
	///<li>[selection_method] smallint (2, 0)  NULL</li>
	///<li>[air_flow_supply] int (4, 0)  NULL</li>
	///<li>[air_flow_exhaust] int (4, 0)  NULL</li>
	///<li>[heating_type] int (4, 0)  NULL</li>
	///<li>[input_air_temperature] int (4, 0)  NULL</li>
	///<li>[output_air_temperature] int (4, 0)  NULL</li>
	///<li>[water_temperature] nvarchar (50, 0)  NULL</li>
	///<li>[air_throw] int (4, 0)  NULL</li>
	///<li>[input_air_humidity] int (4, 0)  NULL</li>
	///<li>[air_pressure_drop] int (4, 0)  NULL</li>
	///</ul>
	///</remarks>
	[Serializable]
	public class _T_selection_query
		: DBBaseObject, System.Runtime.Serialization.ISerializable
        , core.web.IViewStateSerializable
	{
		#region Member Variables

		/// <summary>
		/// Primary key. Zero means no row is loaded yet, which the provider constructor uses to
		/// skip loading; Insert overwrites it with the key the database returns.
		/// </summary>
		protected int f_id;
		/// <summary>
		/// Held as an enum in memory but stored as a smallint. Read, the object array and
		/// serialization move it through a short, while Insert and Update write its int value as
		/// text.
		/// </summary>
		protected SelectionType f_typecol;
		/// <summary>
		/// Each nullable column pairs its value with a flag. While the flag is true the value field
		/// is default or stale and must not be trusted. Insert, Update and GetSerializationData
		/// test the flag to choose between the value and NULL, while GetObjectData writes both.
		/// </summary>
		protected int f_air_flow; protected bool f_null_air_flow; 
		protected int f_static_pressure; protected bool f_null_static_pressure; 
		protected short f_selection_method; protected bool f_null_selection_method; 
		protected int f_air_flow_supply; protected bool f_null_air_flow_supply; 
		protected int f_air_flow_exhaust; protected bool f_null_air_flow_exhaust; 
		protected int f_heating_type; protected bool f_null_heating_type; 
		protected int f_input_air_temperature; protected bool f_null_input_air_temperature; 
		protected int f_output_air_temperature; protected bool f_null_output_air_temperature; 
		/// <summary>
		/// The string column also has a flag, so a null column and an empty string are kept apart.
		/// The flag, not the string, decides whether Insert writes NULL.
		/// </summary>
		protected string f_water_temperature; protected bool f_null_water_temperature; 
		protected int f_air_throw; protected bool f_null_air_throw; 
		protected int f_input_air_humidity; protected bool f_null_input_air_humidity; 
		protected int f_air_pressure_drop; protected bool f_null_air_pressure_drop; 
		#endregion

		#region Properties
		/// <summary>
		/// Plain accessors for the two NOT NULL columns. They have no flag and never raise.
		/// </summary>
		public virtual int id
		{
			get {return f_id;}
			set { f_id = value;}
		}		
		public virtual SelectionType typecol
		{
			get {return f_typecol;}
			set { f_typecol = value;}
		}		
		/// <summary>
		/// Reading a column whose flag is set raises an SIException instead of returning the stale
		/// value, so callers check IsNull_air_flow first. Assigning any value clears the flag.
		/// Every nullable property below follows this pattern.
		/// </summary>
		public virtual int air_flow
		{
			get
			{
				if( f_null_air_flow )
				    core.SIException.Raise( new GUIString("Null"));
				return f_air_flow;
			}
			set {f_null_air_flow = false; f_air_flow = value;}
		}
		/// <summary>
		/// Marks the column null without touching the stored value. Besides Read and the two
		/// deserializing constructors, only a later assignment through the property clears the flag
		/// again.
		/// </summary>
		public void SetNull_air_flow() { f_null_air_flow = true; }
		/// <summary>
		/// Lets callers test for null before using the getter, which would raise.
		/// </summary>
		public bool IsNull_air_flow { get {return f_null_air_flow;} }
		public virtual int static_pressure
		{
			get
			{
				if( f_null_static_pressure )
				    core.SIException.Raise( new GUIString("Null"));
				return f_static_pressure;
			}
			set {f_null_static_pressure = false; f_static_pressure = value;}
		}
		public void SetNull_static_pressure() { f_null_static_pressure = true; }
		public bool IsNull_static_pressure { get {return f_null_static_pressure;} }
		public virtual short selection_method
		{
			get
			{
				if( f_null_selection_method )
				    core.SIException.Raise( new GUIString("Null"));
				return f_selection_method;
			}
			set {f_null_selection_method = false; f_selection_method = value;}
		}
		public void SetNull_selection_method() { f_null_selection_method = true; }
		public bool IsNull_selection_method { get {return f_null_selection_method;} }
		public virtual int air_flow_supply
		{
			get
			{
				if( f_null_air_flow_supply )
				    core.SIException.Raise( new GUIString("Null"));
				return f_air_flow_supply;
			}
			set {f_null_air_flow_supply = false; f_air_flow_supply = value;}
		}
		public void SetNull_air_flow_supply() { f_null_air_flow_supply = true; }
		public bool IsNull_air_flow_supply { get {return f_null_air_flow_supply;} }
		public virtual int air_flow_exhaust
		{
			get
			{
				if( f_null_air_flow_exhaust )
				    core.SIException.Raise( new GUIString("Null"));
				return f_air_flow_exhaust;
			}
			set {f_null_air_flow_exhaust = false; f_air_flow_exhaust = value;}
		}
		public void SetNull_air_flow_exhaust() { f_null_air_flow_exhaust = true; }
		public bool IsNull_air_flow_exhaust { get {return f_null_air_flow_exhaust;} }
		public virtual int heating_type
		{
			get
			{
				if( f_null_heating_type )
				    core.SIException.Raise( new GUIString("Null"));
				return f_heating_type;
			}
			set {f_null_heating_type = false; f_heating_type = value;}
		}
		public void SetNull_heating_type() { f_null_heating_type = true; }
		public bool IsNull_heating_type { get {return f_null_heating_type;} }
		public virtual int input_air_temperature
		{
			get
			{
				if( f_null_input_air_temperature )
				    core.SIException.Raise( new GUIString("Null"));
				return f_input_air_temperature;
			}
			set {f_null_input_air_temperature = false; f_input_air_temperature = value;}
		}
		public void SetNull_input_air_temperature() { f_null_input_air_temperature = true; }
		public bool IsNull_input_air_temperature { get {return f_null_input_air_temperature;} }
		public virtual int output_air_temperature
		{
			get
			{
				if( f_null_output_air_temperature )
				    core.SIException.Raise( new GUIString("Null"));
				return f_output_air_temperature;
			}
			set {f_null_output_air_temperature = false; f_output_air_temperature = value;}
		}
		public void SetNull_output_air_temperature() { f_null_output_air_temperature = true; }
		public bool IsNull_output_air_temperature { get {return f_null_output_air_temperature;} }
		/// <summary>
		/// Assigning null here clears the flag and stores a null string, which is not the same
		/// state that SetNull_water_temperature produces.
		/// </summary>
		public virtual string water_temperature
		{
			get
			{
				if( f_null_water_temperature )
				    core.SIException.Raise( new GUIString("Null"));
				return f_water_temperature;
			}
			set {f_null_water_temperature = false; f_water_temperature = value;}
		}
		public void SetNull_water_temperature() { f_null_water_temperature = true; }
		public bool IsNull_water_temperature { get {return f_null_water_temperature;} }
		public virtual int air_throw
		{
			get
			{
				if( f_null_air_throw )
				    core.SIException.Raise( new GUIString("Null"));
				return f_air_throw;
			}
			set {f_null_air_throw = false; f_air_throw = value;}
		}
		public void SetNull_air_throw() { f_null_air_throw = true; }
		public bool IsNull_air_throw { get {return f_null_air_throw;} }
		public virtual int input_air_humidity
		{
			get
			{
				if( f_null_input_air_humidity )
				    core.SIException.Raise( new GUIString("Null"));
				return f_input_air_humidity;
			}
			set {f_null_input_air_humidity = false; f_input_air_humidity = value;}
		}
		public void SetNull_input_air_humidity() { f_null_input_air_humidity = true; }
		public bool IsNull_input_air_humidity { get {return f_null_input_air_humidity;} }
		public virtual int air_pressure_drop
		{
			get
			{
				if( f_null_air_pressure_drop )
				    core.SIException.Raise( new GUIString("Null"));
				return f_air_pressure_drop;
			}
			set {f_null_air_pressure_drop = false; f_air_pressure_drop = value;}
		}
		public void SetNull_air_pressure_drop() { f_null_air_pressure_drop = true; }
		public bool IsNull_air_pressure_drop { get {return f_null_air_pressure_drop;} }

		#endregion

		#region Constructors
		/// <summary>
		/// Both constructors start from Reset, so a new object has id 0, typecol Undefined and
		/// every nullable column flagged null.
		/// </summary>
		public _T_selection_query() : base("selection_query") { Reset(); }
		public _T_selection_query(core.db.ISIDBProvider provider) : base(provider, "selection_query") { Reset(); }
				
		#endregion

		#region Serialization

		/// <summary>
		/// Keys "0" to "13" follow the column order, and "n2" to "n13" hold the null flags of the
		/// nullable columns; this must stay in step with GetObjectData, which writes the same keys
		/// with the same types.
		/// </summary>
		public _T_selection_query( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base("selection_query")
		{
			// Reset is not called here. Every field and flag comes from the stream, and a missing
			// key makes the SerializationInfo getter throw.
			f_id = info.GetInt32( "0" );
			f_typecol = (SelectionType) info.GetInt16( "1" );
			f_air_flow = info.GetInt32( "2" ); f_null_air_flow = info.GetBoolean( "n2" );
			f_static_pressure = info.GetInt32( "3" ); f_null_static_pressure = info.GetBoolean( "n3" );
			f_selection_method = info.GetInt16( "4" ); f_null_selection_method = info.GetBoolean( "n4" );
			f_air_flow_supply = info.GetInt32( "5" ); f_null_air_flow_supply = info.GetBoolean( "n5" );
			f_air_flow_exhaust = info.GetInt32( "6" ); f_null_air_flow_exhaust = info.GetBoolean( "n6" );
			f_heating_type = info.GetInt32( "7" ); f_null_heating_type = info.GetBoolean( "n7" );
			f_input_air_temperature = info.GetInt32( "8" ); f_null_input_air_temperature = info.GetBoolean( "n8" );
			f_output_air_temperature = info.GetInt32( "9" ); f_null_output_air_temperature = info.GetBoolean( "n9" );
			f_water_temperature = info.GetString( "10" ); f_null_water_temperature = info.GetBoolean( "n10" );
			f_air_throw = info.GetInt32( "11" ); f_null_air_throw = info.GetBoolean( "n11" );
			f_input_air_humidity = info.GetInt32( "12" ); f_null_input_air_humidity = info.GetBoolean( "n12" );
			f_air_pressure_drop = info.GetInt32( "13" ); f_null_air_pressure_drop = info.GetBoolean( "n13" );
		}

		/// <summary>
		/// Reads fourteen consecutive entries starting at offset, so offset 5 reads data[5] through
		/// data[18]. This lets several objects be unpacked from one longer array.
		/// </summary>
		public _T_selection_query( object[] data) : this( data, 0) {}
		public _T_selection_query( object[] data, int offset ) : base("selection_query")
		{
			// The two NOT NULL entries are unboxed directly, so a null there throws. The typecol
			// entry must be a boxed short, as GetSerializationData writes it, because unboxing a
			// boxed int to short fails.
			f_id = (int) data[ offset + 0];
			f_typecol = (SelectionType) (short) data[ offset + 1];
			// A null entry sets the flag and leaves the value field at its default. For example,
			// data[offset + 2] = 1200 clears the flag and stores 1200, while null sets the flag
			// and leaves f_air_flow at 0.
			f_null_air_flow = data[ offset + 2] == null;
			if( !f_null_air_flow )
			  f_air_flow = (int) data[ offset + 2];

			f_null_static_pressure = data[ offset + 3] == null;
			if( !f_null_static_pressure )
			  f_static_pressure = (int) data[ offset + 3];

			f_null_selection_method = data[ offset + 4] == null;
			if( !f_null_selection_method )
			  f_selection_method = (short) data[ offset + 4];

			f_null_air_flow_supply = data[ offset + 5] == null;
			if( !f_null_air_flow_supply )
			  f_air_flow_supply = (int) data[ offset + 5];

			f_null_air_flow_exhaust = data[ offset + 6] == null;
			if( !f_null_air_flow_exhaust )
			  f_air_flow_exhaust = (int) data[ offset + 6];

			f_null_heating_type = data[ offset + 7] == null;
			if( !f_null_heating_type )
			  f_heating_type = (int) data[ offset + 7];

			f_null_input_air_temperature = data[ offset + 8] == null;
			if( !f_null_input_air_temperature )
			  f_input_air_temperature = (int) data[ offset + 8];

			f_null_output_air_temperature = data[ offset + 9] == null;
			if( !f_null_output_air_temperature )
			  f_output_air_temperature = (int) data[ offset + 9];

			f_null_water_temperature = data[ offset + 10] == null;
			if( !f_null_water_temperature )
			  f_water_temperature = (string) data[ offset + 10];

			f_null_air_throw = data[ offset + 11] == null;
			if( !f_null_air_throw )
			  f_air_throw = (int) data[ offset + 11];

			f_null_input_air_humidity = data[ offset + 12] == null;
			if( !f_null_input_air_humidity )
			  f_input_air_humidity = (int) data[ offset + 12];

			f_null_air_pressure_drop = data[ offset + 13] == null;
			if( !f_null_air_pressure_drop )
			  f_air_pressure_drop = (int) data[ offset + 13];

		}

		/// <summary>
		/// An Id of 0 yields a fresh, reset object. Any other Id must match a row, or the
		/// constructor raises EC_NOT_FOUND instead of returning an object.
		/// </summary>
		public _T_selection_query(core.db.ISIDBProvider provider, int Id) : base(provider, "selection_query")
		{
			if( Id != 0 )
			{
				if( !Load( Id ) )
					core.SIException.Raise( core.SIException.EErrorCode.EC_NOT_FOUND, new GUIResourceString("error.not_found"));
			}
			else
				this.Reset();
		}

		/// <summary>
		/// Writes the raw field values under positional keys "0" to "13" and each null flag under
		/// "n" and the key of its column. The serialization constructor must read the same keys
		/// back with the same types.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue( "0",  f_id );
			info.AddValue( "1",  (short) f_typecol );
			info.AddValue( "2",  f_air_flow ); info.AddValue( "n2",  f_null_air_flow );
			info.AddValue( "3",  f_static_pressure ); info.AddValue( "n3",  f_null_static_pressure );
			info.AddValue( "4",  f_selection_method ); info.AddValue( "n4",  f_null_selection_method );
			info.AddValue( "5",  f_air_flow_supply ); info.AddValue( "n5",  f_null_air_flow_supply );
			info.AddValue( "6",  f_air_flow_exhaust ); info.AddValue( "n6",  f_null_air_flow_exhaust );
			info.AddValue( "7",  f_heating_type ); info.AddValue( "n7",  f_null_heating_type );
			info.AddValue( "8",  f_input_air_temperature ); info.AddValue( "n8",  f_null_input_air_temperature );
			info.AddValue( "9",  f_output_air_temperature ); info.AddValue( "n9",  f_null_output_air_temperature );
			info.AddValue( "10",  f_water_temperature ); info.AddValue( "n10",  f_null_water_temperature );
			info.AddValue( "11",  f_air_throw ); info.AddValue( "n11",  f_null_air_throw );
			info.AddValue( "12",  f_input_air_humidity ); info.AddValue( "n12",  f_null_input_air_humidity );
			info.AddValue( "13",  f_air_pressure_drop ); info.AddValue( "n13",  f_null_air_pressure_drop );
		}

        /// <summary>
        /// The array uses the same column order and types that the object[] constructor expects,
        /// with a null entry for a null column. Round-tripping through it rebuilds the same values.
        /// </summary>
        public virtual object[] GetSerializationData()
        {
			// Worked example: with air_flow 1200 and static_pressure null, entries 2 and 3 are a
			// boxed 1200 and null. The object[] constructor turns them back into a cleared flag
			// holding 1200 and a set flag.
			object[] data = 
			{
				f_id
				,(short)f_typecol
				,f_null_air_flow ? null : (object)f_air_flow
				,f_null_static_pressure ? null : (object)f_static_pressure
				,f_null_selection_method ? null : (object)f_selection_method
				,f_null_air_flow_supply ? null : (object)f_air_flow_supply
				,f_null_air_flow_exhaust ? null : (object)f_air_flow_exhaust
				,f_null_heating_type ? null : (object)f_heating_type
				,f_null_input_air_temperature ? null : (object)f_input_air_temperature
				,f_null_output_air_temperature ? null : (object)f_output_air_temperature
				,f_null_water_temperature ? null : f_water_temperature
				,f_null_air_throw ? null : (object)f_air_throw
				,f_null_input_air_humidity ? null : (object)f_input_air_humidity
				,f_null_air_pressure_drop ? null : (object)f_air_pressure_drop
			};
			return data;
        }
		#endregion

		#region Persistence Methods
        #region #SetProperty

        /// <summary>
        /// set value for property
        /// </summary>
        public void SetProperty(string propertyName, object v)
        {
            // Only id and typecol write fields directly. The other cases go through the property
            // setters, so assigning any value clears that column's null flag. No case sets a flag,
            // so the SetNull_ methods are needed for that. The value must already be the exact
            // boxed type: a null v or a boxed int for a short column fails the unboxing cast.
            switch (propertyName)
            {
                case "id"                         : f_id = (int) v;
                    break;
                case "typecol"                    : f_typecol = (SelectionType) v;
                    break;
                case "air_flow"                   : this.air_flow = (int) v;
                    break;
                case "static_pressure"            : this.static_pressure = (int) v;
                    break;
                case "selection_method"           : this.selection_method = (short) v;
                    break;
                case "air_flow_supply"            : this.air_flow_supply = (int) v;
                    break;
                case "air_flow_exhaust"           : this.air_flow_exhaust = (int) v;
                    break;
                case "heating_type"               : this.heating_type = (int) v;
                    break;
                case "input_air_temperature"      : this.input_air_temperature = (int) v;
                    break;
                case "output_air_temperature"     : this.output_air_temperature = (int) v;
                    break;
                case "water_temperature"          : this.water_temperature = (string) v;
                    break;
                case "air_throw"                  : this.air_throw = (int) v;
                    break;
                case "input_air_humidity"         : this.input_air_humidity = (int) v;
                    break;
                case "air_pressure_drop"          : this.air_pressure_drop = (int) v;
                    break;
                // Unknown names throw InvalidOperationException rather than being ignored.
                default                           : throw new System.InvalidOperationException("Invalid property name: " + propertyName);
            }
        }

        /// <summary>
        /// get property value
        /// </summary>
        public object GetProperty(string sPropName)
        {
            // Nullable columns are read through their getters, so asking for a column that is null
            // raises an SIException instead of returning null. Check the matching IsNull_ property
            // first.
            switch (sPropName)
            {
                case "id"                         : return f_id;
                case "typecol"                    : return f_typecol;
                case "air_flow"                   : return this.air_flow;
                case "static_pressure"            : return this.static_pressure;
                case "selection_method"           : return this.selection_method;
                case "air_flow_supply"            : return this.air_flow_supply;
                case "air_flow_exhaust"           : return this.air_flow_exhaust;
                case "heating_type"               : return this.heating_type;
                case "input_air_temperature"      : return this.input_air_temperature;
                case "output_air_temperature"     : return this.output_air_temperature;
                case "water_temperature"          : return this.water_temperature;
                case "air_throw"                  : return this.air_throw;
                case "input_air_humidity"         : return this.input_air_humidity;
                case "air_pressure_drop"          : return this.air_pressure_drop;
                default                           : throw new System.InvalidOperationException("Invalid property name: " + sPropName);
            }
        }

        #endregion
		/// <summary>
		/// For nullable columns only the flags are set, and their value fields keep what they held.
		/// That is harmless because the getters raise while a flag is set.
		/// </summary>
		public void Reset()
		{
			f_id = 0;
			f_typecol = SelectionType.Undefined;
			SetNull_air_flow();
			SetNull_static_pressure();
			SetNull_selection_method();
			SetNull_air_flow_supply();
			SetNull_air_flow_exhaust();
			SetNull_heating_type();
			SetNull_input_air_temperature();
			SetNull_output_air_temperature();
			SetNull_water_temperature();
			SetNull_air_throw();
			SetNull_input_air_humidity();
			SetNull_air_pressure_drop();
		}

		/// <summary>
		/// Loads the object, using the Primary Key as criteria.
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>True if the object was found.</returns>
        public bool Load( int Id )
		{
			// The key is stored before the query runs, so after a miss the object keeps this id
			// together with whatever other values it already had.
			id = Id;	

			string filter = SQLColumns.id + "=" + ToSql(Id);

			return LoadOnWhere( filter );
		}

		/// <summary>
		/// The filter is appended verbatim after WHERE, so it must be valid SQL for this table;
		/// Load builds it from SQLColumns names. The result is whatever LoadOnSql reports for the
		/// finished statement.
		/// </summary>
		public bool LoadOnWhere( string filter)
		{
			StringBuilder sql = new StringBuilder();  

			// SELECT * makes the column positions that Read relies on follow the table's own
			// column order rather than a named list.
			sql.Append( "SELECT *");
			sql.Append( " FROM [selection_query] ");

			sql.Append(" WHERE " + filter );
             return LoadOnSql(sql.ToString());
		}

		/// <summary>
		/// Expects the fourteen columns in their declared order starting at startColumn. A non-zero
		/// startColumn lets this row be read out of a wider result.
		/// </summary>
		public override void Read( IDataReader reader, int startColumn )
		{
			f_id = reader.GetInt32( startColumn);
			// Read with GetInt16 to match the smallint column, then cast to the enum.
			f_typecol = (SelectionType) reader.GetInt16( startColumn + 1);
			// For nullable columns IsDBNull is tested first because the typed getters cannot read
			// a DBNull. When the column is null only the flag changes, and the old value stays in
			// the field.
			f_null_air_flow = reader.IsDBNull( startColumn + 2);
			if( !f_null_air_flow )
			  f_air_flow = reader.GetInt32( startColumn + 2);
			f_null_static_pressure = reader.IsDBNull( startColumn + 3);
			if( !f_null_static_pressure )
			  f_static_pressure = reader.GetInt32( startColumn + 3);
			f_null_selection_method = reader.IsDBNull( startColumn + 4);
			if( !f_null_selection_method )
			  f_selection_method = reader.GetInt16( startColumn + 4);
			f_null_air_flow_supply = reader.IsDBNull( startColumn + 5);
			if( !f_null_air_flow_supply )
			  f_air_flow_supply = reader.GetInt32( startColumn + 5);
			f_null_air_flow_exhaust = reader.IsDBNull( startColumn + 6);
			if( !f_null_air_flow_exhaust )
			  f_air_flow_exhaust = reader.GetInt32( startColumn + 6);
			f_null_heating_type = reader.IsDBNull( startColumn + 7);
			if( !f_null_heating_type )
			  f_heating_type = reader.GetInt32( startColumn + 7);
			f_null_input_air_temperature = reader.IsDBNull( startColumn + 8);
			if( !f_null_input_air_temperature )
			  f_input_air_temperature = reader.GetInt32( startColumn + 8);
			f_null_output_air_temperature = reader.IsDBNull( startColumn + 9);
			if( !f_null_output_air_temperature )
			  f_output_air_temperature = reader.GetInt32( startColumn + 9);
			f_null_water_temperature = reader.IsDBNull( startColumn + 10);
			if( !f_null_water_temperature )
			  f_water_temperature = reader.GetString( startColumn + 10);
			f_null_air_throw = reader.IsDBNull( startColumn + 11);
			if( !f_null_air_throw )
			  f_air_throw = reader.GetInt32( startColumn + 11);
			f_null_input_air_humidity = reader.IsDBNull( startColumn + 12);
			if( !f_null_input_air_humidity )
			  f_input_air_humidity = reader.GetInt32( startColumn + 12);
			f_null_air_pressure_drop = reader.IsDBNull( startColumn + 13);
			if( !f_null_air_pressure_drop )
			  f_air_pressure_drop = reader.GetInt32( startColumn + 13);
		}

		/// <summary>
		/// Inserts a row in the database using the object's current field values.
		/// </summary>
		/// <returns>The new primary key value.</returns> 
        public virtual int Insert()
		{
            // The hooks run before any SQL is built, so whatever NormalizeFields or Validate
            // change in the fields is what gets written. An exception from a hook stops the insert
            // before anything is sent.
            BeforeValidate(ESqlOperationType.OP_INSERT);
            AutoValidate(ESqlOperationType.OP_INSERT);
            Validate(ESqlOperationType.OP_INSERT);

			StringBuilder sql = new StringBuilder();  

			sql.Append( "INSERT INTO [selection_query] ");
			sql.Append( "(");
			// id is left out of the column list, so the database must supply it. The trailing
			// SELECT @@IDENTITY in the same batch returns that generated value as the scalar
			// result.
			sql.Append(SQLColumns.typecol + ", " + SQLColumns.air_flow + ", " + SQLColumns.static_pressure + ", " + SQLColumns.selection_method + ", " + SQLColumns.air_flow_supply + ", " + SQLColumns.air_flow_exhaust + ", " + SQLColumns.heating_type + ", " + SQLColumns.input_air_temperature + ", " + SQLColumns.output_air_temperature + ", " + SQLColumns.water_temperature + ", " + SQLColumns.air_throw + ", " + SQLColumns.input_air_humidity + ", " + SQLColumns.air_pressure_drop);
			sql.Append( ")");

			sql.Append( " VALUES (");
			// Values follow the same order as the column list. Each nullable column writes the
			// literal NULL when its flag is set and calls its getter only otherwise, so no getter
			// raises here. With air_flow 1200 and every other nullable column null, the list is
			// the typecol number, then 1200, then eleven NULLs.
			sql.Append( ((int) f_typecol).ToString() );
			sql.Append( ", " + (f_null_air_flow ? "NULL" :  air_flow.ToString() ));
			sql.Append( ", " + (f_null_static_pressure ? "NULL" :  static_pressure.ToString() ));
			sql.Append( ", " + (f_null_selection_method ? "NULL" :  selection_method.ToString() ));
			sql.Append( ", " + (f_null_air_flow_supply ? "NULL" :  air_flow_supply.ToString() ));
			sql.Append( ", " + (f_null_air_flow_exhaust ? "NULL" :  air_flow_exhaust.ToString() ));
			sql.Append( ", " + (f_null_heating_type ? "NULL" :  heating_type.ToString() ));
			sql.Append( ", " + (f_null_input_air_temperature ? "NULL" :  input_air_temperature.ToString() ));
			sql.Append( ", " + (f_null_output_air_temperature ? "NULL" :  output_air_temperature.ToString() ));
			sql.Append( ", " + (f_null_water_temperature ? "NULL" :  ToSqlQuote( water_temperature )));
			sql.Append( ", " + (f_null_air_throw ? "NULL" :  air_throw.ToString() ));
			sql.Append( ", " + (f_null_input_air_humidity ? "NULL" :  input_air_humidity.ToString() ));
			sql.Append( ", " + (f_null_air_pressure_drop ? "NULL" :  air_pressure_drop.ToString() ));
			sql.Append(")");
			sql.Append( " \n SELECT @@IDENTITY");
			
			// The returned key replaces f_id, so after Insert the object refers to the new row,
			// and a later Update or Delete acts on it.
			f_id = DB.GetDBScalarInteger (sql.ToString());
			return f_id;
        }

		/// <summary>
		/// Updates a record in the database with the object's current field values.
		/// </summary>
		/// <returns>The number of affected records.</returns> 
        public virtual int Update()
		{
            // Same hook order as Insert. The statement then writes every non-key column, not only
            // the ones that changed.
            BeforeValidate(ESqlOperationType.OP_UPDATE);
            AutoValidate(ESqlOperationType.OP_UPDATE);
            Validate(ESqlOperationType.OP_UPDATE);

			StringBuilder sql = new StringBuilder();  
			sql.Append( "UPDATE [selection_query] SET ");
			sql.Append( SQLColumns.typecol + "=" + ((int) typecol).ToString()  );
			// The null flags again choose between NULL and the getter, so a column set null in
			// memory is also set null in the row.
			sql.Append( ", " + SQLColumns.air_flow + "=" +(f_null_air_flow ? "NULL" : ToSql(air_flow )) );
			sql.Append( ", " + SQLColumns.static_pressure + "=" +(f_null_static_pressure ? "NULL" : ToSql(static_pressure )) );
			sql.Append( ", " + SQLColumns.selection_method + "=" +(f_null_selection_method ? "NULL" : ToSql(selection_method )) );
			sql.Append( ", " + SQLColumns.air_flow_supply + "=" +(f_null_air_flow_supply ? "NULL" : ToSql(air_flow_supply )) );
			sql.Append( ", " + SQLColumns.air_flow_exhaust + "=" +(f_null_air_flow_exhaust ? "NULL" : ToSql(air_flow_exhaust )) );
			sql.Append( ", " + SQLColumns.heating_type + "=" +(f_null_heating_type ? "NULL" : ToSql(heating_type )) );
			sql.Append( ", " + SQLColumns.input_air_temperature + "=" +(f_null_input_air_temperature ? "NULL" : ToSql(input_air_temperature )) );
			sql.Append( ", " + SQLColumns.output_air_temperature + "=" +(f_null_output_air_temperature ? "NULL" : ToSql(output_air_temperature )) );
			sql.Append( ", " + SQLColumns.water_temperature + "=" +(f_null_water_temperature ? "NULL" : ToSql(water_temperature )) );
			sql.Append( ", " + SQLColumns.air_throw + "=" +(f_null_air_throw ? "NULL" : ToSql(air_throw )) );
			sql.Append( ", " + SQLColumns.input_air_humidity + "=" +(f_null_input_air_humidity ? "NULL" : ToSql(input_air_humidity )) );
			sql.Append( ", " + SQLColumns.air_pressure_drop + "=" +(f_null_air_pressure_drop ? "NULL" : ToSql(air_pressure_drop )) );

			// The row is chosen by the current f_id. With id 0, or a key that no row has, nothing
			// changes and the return value is 0 rather than an exception.
			string sqlFilter = SQLColumns.id + "=" + f_id.ToString() ;
			sql.Append(" WHERE " + sqlFilter );
           return DB.ExecuteCommand(sql.ToString());
        }

		/// <summary>
		/// Deletes a record in the database based on the object's current field values.
		/// </summary>
        public virtual void Delete()
		{
			// Only the key is used, so the in-memory values of the other columns do not matter,
			// and no validation hook runs.
			string sqlFilter = SQLColumns.id + "=" + f_id.ToString() ;

			string sql = "DELETE FROM [selection_query] WHERE " + sqlFilter;

			// A delete that removes no row raises EC_NOT_FOUND, so deleting the same object twice
			// raises on the second call.
			if( DB.ExecuteCommand( sql ) < 1)
				core.SIException.Raise( core.SIException.EErrorCode.EC_NOT_FOUND);
        }
		/// <summary>
		/// Called after BeforeValidate; use this to do complex validation not handled by AutoValidate.
		/// If a column requires a check that is unique for this table, use this method!</summary>
		/// <param name="eOpType">The type of operation being performed.</param>
		public virtual void Validate(ESqlOperationType eOpType)
		{
		}
			
		/// <summary>
		/// Called before AutoValidate; use this to normalize field values.
		/// </summary>
        public virtual void BeforeValidate(ESqlOperationType eOpType)
		{
			// NormalizeFields is the only step here, so an override of BeforeValidate that skips
			// the base call also skips normalization.
			NormalizeFields();
		}

		/// <summary>
		/// Use this to implement custom normalize field rules
		/// </summary>
		public virtual void NormalizeFields()
		{
		}
        /// <summary>
        /// Called after BeforeValidate; handles column checking based on table's column rules. 
        /// </summary>
		/// <param name="eOpType">The type of operation being performed.</param>
        public virtual void AutoValidate(ESqlOperationType eOpType)
        {

        }
		#endregion

		/// <summary>
		/// Bare column names. They hold the same strings the SetProperty and GetProperty switches
		/// match on.
		/// </summary>
		public class Columns
		{
			
			public const string id	= "id";
			public const string typecol	= "typecol";
			public const string air_flow	= "air_flow";
			public const string static_pressure	= "static_pressure";
			public const string selection_method	= "selection_method";
			public const string air_flow_supply	= "air_flow_supply";
			public const string air_flow_exhaust	= "air_flow_exhaust";
			public const string heating_type	= "heating_type";
			public const string input_air_temperature	= "input_air_temperature";
			public const string output_air_temperature	= "output_air_temperature";
			public const string water_temperature	= "water_temperature";
			public const string air_throw	= "air_throw";
			public const string input_air_humidity	= "input_air_humidity";
			public const string air_pressure_drop	= "air_pressure_drop";

			/// <summary>
			/// Fourteen columns, matching the entries that Read, the object array and the
			/// serialization keys use.
			/// </summary>
			public static int Count { get { return 14; } }

		}

		/// <summary>
		/// Bracket-quoted names used in every SQL string this class builds, next to the bracketed
		/// table name.
		/// </summary>
		public class SQLColumns
		{
			
			public const string id	= "[id]";
			public const string typecol	= "[typecol]";
			public const string air_flow	= "[air_flow]";
			public const string static_pressure	= "[static_pressure]";
			public const string selection_method	= "[selection_method]";
			public const string air_flow_supply	= "[air_flow_supply]";
			public const string air_flow_exhaust	= "[air_flow_exhaust]";
			public const string heating_type	= "[heating_type]";
			public const string input_air_temperature	= "[input_air_temperature]";
			public const string output_air_temperature	= "[output_air_temperature]";
			public const string water_temperature	= "[water_temperature]";
			public const string air_throw	= "[air_throw]";
			public const string input_air_humidity	= "[input_air_humidity]";
			public const string air_pressure_drop	= "[air_pressure_drop]";

		}
	}
}
