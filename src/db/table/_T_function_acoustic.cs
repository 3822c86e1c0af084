/*
 * Holds one row of the function_acoustic table as 31 typed fields and moves it between the
 * database, .NET serialization, view-state object arrays and name-based property access. Every
 * path uses the same fixed column order: function_id, direction, identifier, type, air_flow,
 * air_pressure, speed, then the 24 band values from f50 to f10000. The serialization keys "0" to
 * "30", the object[] slots, the reader columns and the INSERT lists all follow that order. The two
 * enum columns travel as short everywhere except SetProperty and GetProperty, which use the enum
 * types. Insert runs BeforeValidate, AutoValidate and Validate before it builds its SQL.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using core.db;

namespace db.table
{
	/// <summary>
	/// Generic class _T_function_acoustic implements persistence methods for table <B>function_acoustic</B>.
	/// </summary>
	[Serializable()]
	public class _T_function_acoustic: DBBaseObject, ISerializable, core.web.IViewStateSerializable, ICloneable
	{
		/// <summary>
		/// Column Function identifier
		/// </summary>		
		protected int f_function_id;
		/// <summary>
		/// Column Direction
		/// </summary>		
		protected FunctionDirection f_direction;
		/// <summary>
		/// Column Identifier
		/// </summary>		
		protected int f_identifier;
		/// <summary>
		/// Column Type
		/// </summary>		
		protected AcuType f_type;
		/// <summary>
		/// Column Air flow
		/// </summary>		
		protected double f_air_flow;
		/// <summary>
		/// Column Air pressure
		/// </summary>		
		protected double f_air_pressure;
		/// <summary>
		/// Column Speed
		/// </summary>		
		protected double f_speed;
		/// <summary>
		/// Column Frequency band 50 Hz
		/// </summary>		
		protected double f_f50;
		/// <summary>
		/// Column Frequency band 63 Hz
		/// </summary>		
		protected double f_f63;
		/// <summary>
		/// Column Frequency band 80 Hz
		/// </summary>		
		protected double f_f80;
		/// <summary>
		/// Column Frequency band 100 Hz
		/// </summary>		
		protected double f_f100;
		/// <summary>
		/// Column Frequency band 125 Hz
		/// </summary>		
		protected double f_f125;
		/// <summary>
		/// Column Frequency band 160 Hz
		/// </summary>		
		protected double f_f160;
		/// <summary>
		/// Column Frequency band 200 Hz
		/// </summary>		
		protected double f_f200;
		/// <summary>
		/// Column Frequency band 250 Hz
		/// </summary>		
		protected double f_f250;
		/// <summary>
		/// Column Frequency band 315 Hz
		/// </summary>		
		protected double f_f315;
		/// <summary>
		/// Column Frequency band 400 Hz
		/// </summary>		
		protected double f_f400;
		/// <summary>
		/// Column Frequency band 500 Hz
		/// </summary>		
		protected double f_f500;
		/// <summary>
		/// Column Frequency band 630 Hz
		/// </summary>		
		protected double f_f630;
		/// <summary>
		/// Column Frequency band 800 Hz
		/// </summary>		
		protected double f_f800;
		/// <summary>
		/// Column Frequency band 1000 Hz
		/// </summary>		
		protected double f_f1000;
		/// <summary>
		/// Column Frequency band 1250 Hz
		/// </summary>		
		protected double f_f1250;
		/// <summary>
		/// Column Frequency band 1600 Hz
		/// </summary>		
		protected double f_f1600;
		/// <summary>
		/// Column Frequency band 2000 Hz
		/// </summary>		
		protected double f_f2000;
		/// <summary>
		/// Column Frequency band 2500 Hz
		/// </summary>		
		protected double f_f2500;
		/// <summary>
		/// Column Frequency band 3150 Hz
		/// </summary>		
		protected double f_f3150;
		/// <summary>
		/// Column Frequency band 4000 Hz
		/// </summary>		
		protected double f_f4000;
		/// <summary>
		/// Column Frequency band 5000 Hz
		/// </summary>		
		protected double f_f5000;
		/// <summary>
		/// Column Frequency band 6300 Hz
		/// </summary>		
		protected double f_f6300;
		/// <summary>
		/// Column Frequency band 8000 Hz
		/// </summary>		
		protected double f_f8000;
		/// <summary>
		/// Column Frequency band 10000 Hz
		/// </summary>		
		protected double f_f10000;

		/// <summary>
		/// Plain column names, identical to the property names and to the case labels of
		/// SetProperty and GetProperty, so Columns.x can be passed to those methods. The switch
		/// matching is case-sensitive, so a name that differs only in case is rejected with
		/// InvalidOperationException.
		/// </summary>
		public class Columns 
		{
			public const string function_id = "function_id";
			public const string direction = "direction";
			public const string identifier = "identifier";
			public const string type = "type";
			public const string air_flow = "air_flow";
			public const string air_pressure = "air_pressure";
			public const string speed = "speed";
			public const string f50 = "f50";
			public const string f63 = "f63";
			public const string f80 = "f80";
			public const string f100 = "f100";
			public const string f125 = "f125";
			public const string f160 = "f160";
			public const string f200 = "f200";
			public const string f250 = "f250";
			public const string f315 = "f315";
			public const string f400 = "f400";
			public const string f500 = "f500";
			public const string f630 = "f630";
			public const string f800 = "f800";
			public const string f1000 = "f1000";
			public const string f1250 = "f1250";
			public const string f1600 = "f1600";
			public const string f2000 = "f2000";
			public const string f2500 = "f2500";
			public const string f3150 = "f3150";
			public const string f4000 = "f4000";
			public const string f5000 = "f5000";
			public const string f6300 = "f6300";
			public const string f8000 = "f8000";
			public const string f10000 = "f10000";

			/// <summary>
			/// A literal, not counted from the constants. It equals the 31 names above and the 31
			/// slots used by the serialization keys, the object[] layout and Read, and must be
			/// changed by hand together with them.
			/// </summary>
			public static int Count { get { return 31; } }	
		}

		/// <summary>
		/// The same names wrapped in square brackets, the quoting that the SQL text in Load and
		/// Insert uses. These are useful when writing the filter passed to LoadOnWhere.
		/// </summary>
		public class SQLColumns 
		{
			public const string function_id = "[function_id]";
			public const string direction = "[direction]";
			public const string identifier = "[identifier]";
			public const string type = "[type]";
			public const string air_flow = "[air_flow]";
			public const string air_pressure = "[air_pressure]";
			public const string speed = "[speed]";
			public const string f50 = "[f50]";
			public const string f63 = "[f63]";
			public const string f80 = "[f80]";
			public const string f100 = "[f100]";
			public const string f125 = "[f125]";
			public const string f160 = "[f160]";
			public const string f200 = "[f200]";
			public const string f250 = "[f250]";
			public const string f315 = "[f315]";
			public const string f400 = "[f400]";
			public const string f500 = "[f500]";
			public const string f630 = "[f630]";
			public const string f800 = "[f800]";
			public const string f1000 = "[f1000]";
			public const string f1250 = "[f1250]";
			public const string f1600 = "[f1600]";
			public const string f2000 = "[f2000]";
			public const string f2500 = "[f2500]";
			public const string f3150 = "[f3150]";
			public const string f4000 = "[f4000]";
			public const string f5000 = "[f5000]";
			public const string f6300 = "[f6300]";
			public const string f8000 = "[f8000]";
			public const string f10000 = "[f10000]";
		}

		/// <summary>
		/// The properties only read and write the backing fields, with no checks or change
		/// tracking. They are virtual so a subclass can add behaviour, and Clone triggers that
		/// behaviour because it copies through these setters.
		/// </summary>
		public virtual int function_id 
		{ 
			get { return f_function_id; } 
			set { f_function_id = value; }
		}

		/// <summary>
		/// Stored as short in serialization and read with GetInt16, but passed to SQL as int in
		/// Load and Insert.
		/// </summary>
		public virtual FunctionDirection direction 
		{ 
			get { return f_direction; } 
			set { f_direction = value; }
		}

		public virtual int identifier 
		{ 
			get { return f_identifier; } 
			set { f_identifier = value; }
		}

		public virtual AcuType type 
		{ 
			get { return f_type; } 
			set { f_type = value; }
		}

		public virtual double air_flow 
		{ 
			get { return f_air_flow; } 
			set { f_air_flow = value; }
		}

		public virtual double air_pressure 
		{ 
			get { return f_air_pressure; } 
			set { f_air_pressure = value; }
		}

		public virtual double speed 
		{ 
			get { return f_speed; } 
			set { f_speed = value; }
		}

		public virtual double f50 
		{ 
			get { return f_f50; } 
			set { f_f50 = value; }
		}

		public virtual double f63 
		{ 
			get { return f_f63; } 
			set { f_f63 = value; }
		}

		public virtual double f80 
		{ 
			get { return f_f80; } 
			set { f_f80 = value; }
		}

		public virtual double f100 
		{ 
			get { return f_f100; } 
			set { f_f100 = value; }
		}

		public virtual double f125 
		{ 
			get { return f_f125; } 
			set { f_f125 = value; }
		}

		public virtual double f160 
		{ 
			get { return f_f160; } 
			set { f_f160 = value; }
		}

		public virtual double f200 
		{ 
			get { return f_f200; } 
			set { f_f200 = value; }
		}

		public virtual double f250 
		{ 
			get { return f_f250; } 
			set { f_f250 = value; }
		}

		public virtual double f315 
		{ 
			get { return f_f315; } 
			set { f_f315 = value; }
		}

		public virtual double f400 
		{ 
			get { return f_f400; } 
			set { f_f400 = value; }
		}

		public virtual double f500 
		{ 
			get { return f_f500; } 
			set { f_f500 = value; }
		}

		public virtual double f630 
		{ 
			get { return f_f630; } 
			set { f_f630 = value; }
		}

		public virtual double f800 
		{ 
			get { return f_f800; } 
			set { f_f800 = value; }
		}

		public virtual double f1000 
		{ 
			get { return f_f1000; } 
			set { f_f1000 = value; }
		}

		public virtual double f1250 
		{ 
			get { return f_f1250; } 
			set { f_f1250 = value; }
		}

		public virtual double f1600 
		{ 
			get { return f_f1600; } 
			set { f_f1600 = value; }
		}

		public virtual double f2000 
		{ 
			get { return f_f2000; } 
			set { f_f2000 = value; }
		}

		public virtual double f2500 
		{ 
			get { return f_f2500; } 
			set { f_f2500 = value; }
		}

		public virtual double f3150 
		{ 
			get { return f_f3150; } 
			set { f_f3150 = value; }
		}

		public virtual double f4000 
		{ 
			get { return f_f4000; } 
			set { f_f4000 = value; }
		}

		public virtual double f5000 
		{ 
			get { return f_f5000; } 
			set { f_f5000 = value; }
		}

		public virtual double f6300 
		{ 
			get { return f_f6300; } 
			set { f_f6300 = value; }
		}

		public virtual double f8000 
		{ 
			get { return f_f8000; } 
			set { f_f8000 = value; }
		}

		public virtual double f10000 
		{ 
			get { return f_f10000; } 
			set { f_f10000 = value; }
		}

		/// <summary>
		/// Passes the table name to the base class and calls Reset, so every field is set
		/// explicitly and both enums start at None. This overload supplies no provider, unlike the
		/// one CreateInstance uses.
		/// </summary>
		public _T_function_acoustic():base("function_acoustic")
		{
			Reset();
		}
		
		/// <summary>
		/// Same as the parameterless constructor, but binds the object to the given provider, which
		/// CreateInstance reuses for clones.
		/// </summary>
		public _T_function_acoustic(ISIDBProvider provider): base(provider, "function_acoustic")
		{
			Reset();
		}
		
		/// <summary>
		/// Deserialization constructor for ISerializable. It reads the keys "0" to "30" written by
		/// GetObjectData, so both must keep the same key-to-field mapping. It does not call Reset,
		/// since every field is overwritten, and it uses the table-name-only base constructor, so
		/// no provider is restored.
		/// </summary>
		public _T_function_acoustic(SerializationInfo info, StreamingContext context):base("function_acoustic") 
		{
			f_function_id = info.GetInt32("0");
			// GetObjectData stores the two enums as short, so they come back through GetInt16 and
			// a cast to the enum type.
			f_direction = (FunctionDirection)info.GetInt16("1");
			f_identifier = info.GetInt32("2");
			f_type = (AcuType)info.GetInt16("3");
			f_air_flow = info.GetDouble("4");
			f_air_pressure = info.GetDouble("5");
			f_speed = info.GetDouble("6");
			f_f50 = info.GetDouble("7");
			f_f63 = info.GetDouble("8");
			f_f80 = info.GetDouble("9");
			f_f100 = info.GetDouble("10");
			f_f125 = info.GetDouble("11");
			f_f160 = info.GetDouble("12");
			f_f200 = info.GetDouble("13");
			f_f250 = info.GetDouble("14");
			f_f315 = info.GetDouble("15");
			f_f400 = info.GetDouble("16");
			f_f500 = info.GetDouble("17");
			f_f630 = info.GetDouble("18");
			f_f800 = info.GetDouble("19");
			f_f1000 = info.GetDouble("20");
			f_f1250 = info.GetDouble("21");
			f_f1600 = info.GetDouble("22");
			f_f2000 = info.GetDouble("23");
			f_f2500 = info.GetDouble("24");
			f_f3150 = info.GetDouble("25");
			f_f4000 = info.GetDouble("26");
			f_f5000 = info.GetDouble("27");
			f_f6300 = info.GetDouble("28");
			f_f8000 = info.GetDouble("29");
			f_f10000 = info.GetDouble("30");

		}

		/// <summary>
		/// Reads the layout produced by GetSerializationData, starting at slot 0.
		/// </summary>
		public _T_function_acoustic(object[] data):this(data, 0)
		{
		}
		
		/// <summary>
		/// Takes 31 consecutive slots starting at offset, so data must have at least offset + 31
		/// elements; with offset 31, for example, it reads slots 31 to 61, which lets several rows
		/// share one array. The casts are unboxing casts, so each slot must hold exactly an int, a
		/// short or a double, as GetSerializationData produces. A boxed int in a double slot throws
		/// InvalidCastException. Enum slots are unboxed to short first and then converted.
		/// </summary>
		public _T_function_acoustic(object[] data, int offset):base("function_acoustic") 
		{
			f_function_id = (int)data[offset];
			f_direction = (FunctionDirection)(short)data[1+offset];
			f_identifier = (int)data[2+offset];
			f_type = (AcuType)(short)data[3+offset];
			f_air_flow = (double)data[4+offset];
			f_air_pressure = (double)data[5+offset];
			f_speed = (double)data[6+offset];
			f_f50 = (double)data[7+offset];
			f_f63 = (double)data[8+offset];
			f_f80 = (double)data[9+offset];
			f_f100 = (double)data[10+offset];
			f_f125 = (double)data[11+offset];
			f_f160 = (double)data[12+offset];
			f_f200 = (double)data[13+offset];
			f_f250 = (double)data[14+offset];
			f_f315 = (double)data[15+offset];
			f_f400 = (double)data[16+offset];
			f_f500 = (double)data[17+offset];
			f_f630 = (double)data[18+offset];
			f_f800 = (double)data[19+offset];
			f_f1000 = (double)data[20+offset];
			f_f1250 = (double)data[21+offset];
			f_f1600 = (double)data[22+offset];
			f_f2000 = (double)data[23+offset];
			f_f2500 = (double)data[24+offset];
			f_f3150 = (double)data[25+offset];
			f_f4000 = (double)data[26+offset];
			f_f5000 = (double)data[27+offset];
			f_f6300 = (double)data[28+offset];
			f_f8000 = (double)data[29+offset];
			f_f10000 = (double)data[30+offset];
		}

		/// <summary>
		/// Writes each field under its position as the key, with enums narrowed to short. The
		/// deserialization constructor reads the same keys, so renumbering one side without the
		/// other breaks round trips.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 		
		{
			info.AddValue("0", f_function_id);
			info.AddValue("1", (short)f_direction);
			info.AddValue("2", f_identifier);
			info.AddValue("3", (short)f_type);
			info.AddValue("4", f_air_flow);
			info.AddValue("5", f_air_pressure);
			info.AddValue("6", f_speed);
			info.AddValue("7", f_f50);
			info.AddValue("8", f_f63);
			info.AddValue("9", f_f80);
			info.AddValue("10", f_f100);
			info.AddValue("11", f_f125);
			info.AddValue("12", f_f160);
			info.AddValue("13", f_f200);
			info.AddValue("14", f_f250);
			info.AddValue("15", f_f315);
			info.AddValue("16", f_f400);
			info.AddValue("17", f_f500);
			info.AddValue("18", f_f630);
			info.AddValue("19", f_f800);
			info.AddValue("20", f_f1000);
			info.AddValue("21", f_f1250);
			info.AddValue("22", f_f1600);
			info.AddValue("23", f_f2000);
			info.AddValue("24", f_f2500);
			info.AddValue("25", f_f3150);
			info.AddValue("26", f_f4000);
			info.AddValue("27", f_f5000);
			info.AddValue("28", f_f6300);
			info.AddValue("29", f_f8000);
			info.AddValue("30", f_f10000);

		}

		//ViewState serialization of instance's data
		public virtual object[] GetSerializationData()
		{
			// Builds the array that the object[] constructors read back, in the same order, with
			// enums boxed as short and numbers as int or double. As a result, new
			// _T_function_acoustic(x.GetSerializationData()) restores every column but not the
			// provider.
			return new object[]{
				f_function_id,
				(short)f_direction,
				f_identifier,
				(short)f_type,
				f_air_flow,
				f_air_pressure,
				f_speed,
				f_f50,
				f_f63,
				f_f80,
				f_f100,
				f_f125,
				f_f160,
				f_f200,
				f_f250,
				f_f315,
				f_f400,
				f_f500,
				f_f630,
				f_f800,
				f_f1000,
				f_f1250,
				f_f1600,
				f_f2000,
				f_f2500,
				f_f3150,
				f_f4000,
				f_f5000,
				f_f6300,
				f_f8000,
				f_f10000};
		}


		/// <summary>
		/// Sets one column by its name from Columns. The value is unboxed, so it must already have
		/// the field's exact type: a boxed int for air_flow throws InvalidCastException, and null
		/// throws NullReferenceException because every field is a value type. An unknown or
		/// differently cased name throws InvalidOperationException and leaves the object unchanged.
		/// </summary>
		public void SetProperty(string propertyName, object v)
		{
			
			switch(propertyName)
			{
				case "function_id" : 
					f_function_id = (int)v;
					break;
				case "direction" : 
					// Unlike the object[] constructor, the value is unboxed directly to the enum
					// type, so passing a FunctionDirection value, as GetProperty returns it,
					// always works.
					f_direction = (FunctionDirection)v;
					break;
				case "identifier" : 
					f_identifier = (int)v;
					break;
				case "type" : 
					f_type = (AcuType)v;
					break;
				case "air_flow" : 
					f_air_flow = (double)v;
					break;
				case "air_pressure" : 
					f_air_pressure = (double)v;
					break;
				case "speed" : 
					f_speed = (double)v;
					break;
				case "f50" : 
					f_f50 = (double)v;
					break;
				case "f63" : 
					f_f63 = (double)v;
					break;
				case "f80" : 
					f_f80 = (double)v;
					break;
				case "f100" : 
					f_f100 = (double)v;
					break;
				case "f125" : 
					f_f125 = (double)v;
					break;
				case "f160" : 
					f_f160 = (double)v;
					break;
				case "f200" : 
					f_f200 = (double)v;
					break;
				case "f250" : 
					f_f250 = (double)v;
					break;
				case "f315" : 
					f_f315 = (double)v;
					break;
				case "f400" : 
					f_f400 = (double)v;
					break;
				case "f500" : 
					f_f500 = (double)v;
					break;
				case "f630" : 
					f_f630 = (double)v;
					break;
				case "f800" : 
					f_f800 = (double)v;
					break;
				case "f1000" : 
					f_f1000 = (double)v;
					break;
				case "f1250" : 
					f_f1250 = (double)v;
					break;
				case "f1600" : 
					f_f1600 = (double)v;
					break;
				case "f2000" : 
					f_f2000 = (double)v;
					break;
				case "f2500" : 
					f_f2500 = (double)v;
					break;
				case "f3150" : 
					f_f3150 = (double)v;
					break;
				case "f4000" : 
					f_f4000 = (double)v;
					break;
				case "f5000" : 
					f_f5000 = (double)v;
					break;
				case "f6300" : 
					f_f6300 = (double)v;
					break;
				case "f8000" : 
					f_f8000 = (double)v;
					break;
				case "f10000" : 
					f_f10000 = (double)v;
					break;
				default:
					throw new InvalidOperationException("Invalid property name: " + propertyName);
			}
			
		}

		/// <summary>
		/// Returns the boxed field for a name from Columns. Enums come back as their enum types
		/// rather than short, so the result can be passed straight back to SetProperty for the same
		/// name. Unknown names throw InvalidOperationException.
		/// </summary>
		public object GetProperty(string sPropName)
		{
			
			switch(sPropName)
			{
				case "function_id" : 
					return f_function_id;
				case "direction" : 
					return f_direction;
				case "identifier" : 
					return f_identifier;
				case "type" : 
					return f_type;
				case "air_flow" : 
					return f_air_flow;
				case "air_pressure" : 
					return f_air_pressure;
				case "speed" : 
					return f_speed;
				case "f50" : 
					return f_f50;
				case "f63" : 
					return f_f63;
				case "f80" : 
					return f_f80;
				case "f100" : 
					return f_f100;
				case "f125" : 
					return f_f125;
				case "f160" : 
					return f_f160;
				case "f200" : 
					return f_f200;
				case "f250" : 
					return f_f250;
				case "f315" : 
					return f_f315;
				case "f400" : 
					return f_f400;
				case "f500" : 
					return f_f500;
				case "f630" : 
					return f_f630;
				case "f800" : 
					return f_f800;
				case "f1000" : 
					return f_f1000;
				case "f1250" : 
					return f_f1250;
				case "f1600" : 
					return f_f1600;
				case "f2000" : 
					return f_f2000;
				case "f2500" : 
					return f_f2500;
				case "f3150" : 
					return f_f3150;
				case "f4000" : 
					return f_f4000;
				case "f5000" : 
					return f_f5000;
				case "f6300" : 
					return f_f6300;
				case "f8000" : 
					return f_f8000;
				case "f10000" : 
					return f_f10000;
				default:
					throw new InvalidOperationException("Invalid property name: " + sPropName);
			}
			
		}

		/// <summary>
		/// Reset all fields to their default values.
		/// </summary>
		public void Reset()
		{
			// Zeroes every numeric column and sets both enums to None; the two constructors that
			// take no data call this.
			f_function_id = 0;
			f_direction = FunctionDirection.None;
			f_identifier = 0;
			f_type = AcuType.None;
			f_air_flow = 0d;
			f_air_pressure = 0d;
			f_speed = 0d;
			f_f50 = 0d;
			f_f63 = 0d;
			f_f80 = 0d;
			f_f100 = 0d;
			f_f125 = 0d;
			f_f160 = 0d;
			f_f200 = 0d;
			f_f250 = 0d;
			f_f315 = 0d;
			f_f400 = 0d;
			f_f500 = 0d;
			f_f630 = 0d;
			f_f800 = 0d;
			f_f1000 = 0d;
			f_f1250 = 0d;
			f_f1600 = 0d;
			f_f2000 = 0d;
			f_f2500 = 0d;
			f_f3150 = 0d;
			f_f4000 = 0d;
			f_f5000 = 0d;
			f_f6300 = 0d;
			f_f8000 = 0d;
			f_f10000 = 0d;
		}

		public bool Load()
		{
			// The row is the one of the function, direction, step, type and air flow the object holds.
			return LoadOnSql("SELECT * FROM [function_acoustic] WHERE [function_id]=@p0 and [direction]=@p1 and [identifier]=@p2 and [type]=@p3 and [air_flow]=@p4",
				f_function_id, (int)f_direction, f_identifier, (int)f_type, f_air_flow);
		}

		/// <summary>
		/// The filter is placed after WHERE as written, with no parameters, so it must be a
		/// complete SQL condition over this table's columns, for example SQLColumns.function_id + "
		/// = 7".
		/// </summary>
		public bool LoadOnWhere(string filter)
		{
			System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
			sbSql.Append("SELECT *");
			sbSql.Append(" FROM [function_acoustic] ");
			sbSql.Append(" WHERE " + filter);
			
			return LoadOnSql(sbSql.ToString());
		}
		
		//Helper
		public override void Read(IDataReader reader, int startColumn)
		{
			// Fills all fields from the current row starting at startColumn, so the 31 columns
			// must appear in declaration order from that index. A nonzero startColumn lets the row
			// sit inside a wider joined result. direction and type are read with GetInt16, which
			// needs those database columns to be a 16-bit integer type.
			f_function_id = reader.GetInt32(startColumn);
			f_direction = (FunctionDirection)reader.GetInt16(startColumn+1);
			f_identifier = reader.GetInt32(startColumn+2);
			f_type = (AcuType)reader.GetInt16(startColumn+3);
			f_air_flow = reader.GetDouble(startColumn+4);
			f_air_pressure = reader.GetDouble(startColumn+5);
			f_speed = reader.GetDouble(startColumn+6);
			f_f50 = reader.GetDouble(startColumn+7);
			f_f63 = reader.GetDouble(startColumn+8);
			f_f80 = reader.GetDouble(startColumn+9);
			f_f100 = reader.GetDouble(startColumn+10);
			f_f125 = reader.GetDouble(startColumn+11);
			f_f160 = reader.GetDouble(startColumn+12);
			f_f200 = reader.GetDouble(startColumn+13);
			f_f250 = reader.GetDouble(startColumn+14);
			f_f315 = reader.GetDouble(startColumn+15);
			f_f400 = reader.GetDouble(startColumn+16);
			f_f500 = reader.GetDouble(startColumn+17);
			f_f630 = reader.GetDouble(startColumn+18);
			f_f800 = reader.GetDouble(startColumn+19);
			f_f1000 = reader.GetDouble(startColumn+20);
			f_f1250 = reader.GetDouble(startColumn+21);
			f_f1600 = reader.GetDouble(startColumn+22);
			f_f2000 = reader.GetDouble(startColumn+23);
			f_f2500 = reader.GetDouble(startColumn+24);
			f_f3150 = reader.GetDouble(startColumn+25);
			f_f4000 = reader.GetDouble(startColumn+26);
			f_f5000 = reader.GetDouble(startColumn+27);
			f_f6300 = reader.GetDouble(startColumn+28);
			f_f8000 = reader.GetDouble(startColumn+29);
			f_f10000 = reader.GetDouble(startColumn+30);
		}
		
		/// <summary>
		///  Insert all columns into table function_acoustic
		/// </summary>
		public virtual void Insert()
		{
			// The hooks run in a fixed order before any SQL is built: BeforeValidate normalizes
			// fields, then AutoValidate runs, then the user Validate, each seeing the changes made
			// by the ones before. An exception from any of them stops the insert before anything
			// is written.
			BeforeValidate(ESqlOperationType.OP_INSERT);
			AutoValidate(ESqlOperationType.OP_INSERT);
			Validate(ESqlOperationType.OP_INSERT);
			
			System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
			
			sbSql.Append("INSERT INTO [function_acoustic] ");
			sbSql.Append("(");
			// The column list and the VALUES below must stay in the same order, one value per
			// column. Adding a column means changing both, as well as Read, the serialization code
			// and Columns.Count.
			sbSql.Append("[function_id], [direction], [identifier], [type], [air_flow], [air_pressure], [speed], [f50], [f63], [f80], [f100], [f125], [f160], [f200], [f250], [f315], [f400], [f500], [f630], [f800], [f1000], [f1250], [f1600], [f2000], [f2500], [f3150], [f4000], [f5000], [f6300], [f8000], [f10000]");
			sbSql.Append(")");
			sbSql.Append(" VALUES (");
			// Values are written into the statement text rather than bound as parameters; integers
			// use ToString and the doubles go through ToSql.
			sbSql.Append(f_function_id.ToString());
			// Enums are written as their integer codes, matching the int parameters Load uses.
			sbSql.Append(", " + ((int)f_direction).ToString());
			sbSql.Append(", " + f_identifier.ToString());
			sbSql.Append(", " + ((int)f_type).ToString());
			sbSql.Append(", " + ToSql(f_air_flow));
			sbSql.Append(", " + ToSql(f_air_pressure));
			sbSql.Append(", " + ToSql(f_speed));
			sbSql.Append(", " + ToSql(f_f50));
			sbSql.Append(", " + ToSql(f_f63));
			sbSql.Append(", " + ToSql(f_f80));
			sbSql.Append(", " + ToSql(f_f100));
			sbSql.Append(", " + ToSql(f_f125));
			sbSql.Append(", " + ToSql(f_f160));
			sbSql.Append(", " + ToSql(f_f200));
			sbSql.Append(", " + ToSql(f_f250));
			sbSql.Append(", " + ToSql(f_f315));
			sbSql.Append(", " + ToSql(f_f400));
			sbSql.Append(", " + ToSql(f_f500));
			sbSql.Append(", " + ToSql(f_f630));
			sbSql.Append(", " + ToSql(f_f800));
			sbSql.Append(", " + ToSql(f_f1000));
			sbSql.Append(", " + ToSql(f_f1250));
			sbSql.Append(", " + ToSql(f_f1600));
			sbSql.Append(", " + ToSql(f_f2000));
			sbSql.Append(", " + ToSql(f_f2500));
			sbSql.Append(", " + ToSql(f_f3150));
			sbSql.Append(", " + ToSql(f_f4000));
			sbSql.Append(", " + ToSql(f_f5000));
			sbSql.Append(", " + ToSql(f_f6300));
			sbSql.Append(", " + ToSql(f_f8000));
			sbSql.Append(", " + ToSql(f_f10000));
			sbSql.Append(")");

			// Runs the finished statement through this object's DB.
			DB.ExecuteCommand(sbSql.ToString());
			
		}
		
		/// <summary>
		/// Validate object before insert/update (check if value are ok)
		/// </summary>
		/// <param name="eOpType">Sql operation (SqlOperationType) : insert or update</param> 
		public virtual void Validate(ESqlOperationType eOpType)
		{
		}
		
		/// <summary>
		/// Default auto-validate - performed before user defined validate
		/// Usefull for non-user defined code
		/// </summary>
		/// <param name="eOpType">Sql operation (SqlOperationType) : insert or update</param>
		public virtual void BeforeValidate(ESqlOperationType eOpType)
		{
			// NormalizeFields is empty here, and a subclass overrides it to adjust values. Because
			// BeforeValidate runs first in Insert, the adjusted values are the ones that get
			// validated and inserted.
			NormalizeFields();
		}


		/// <summary>
		/// Normalizes field values before validation.
		/// </summary>
		public virtual void NormalizeFields()
		{
		}
		
		/// <summary>
		/// Auto-validate - performed before user defined validate
		/// </summary>
		/// <param name="eOpType">Sql operation: OP_INSERT or OP_UPDATE</param>
		public virtual void AutoValidate(ESqlOperationType eOpType)
		{
		}

		/// <summary>
		/// Gets a new object from CreateInstance, so a subclass that overrides it is cloned as its
		/// own type with the same provider. It then copies the 31 columns through the virtual
		/// setters, so any overridden setter also runs on the clone. The copied columns are value
		/// types, so changing one object's columns later does not affect the other.
		/// </summary>
		public virtual object Clone()
		{
			_T_function_acoustic clone = CreateInstance();
			
			clone.function_id = f_function_id;
			clone.direction = f_direction;
			clone.identifier = f_identifier;
			clone.type = f_type;
			clone.air_flow = f_air_flow;
			clone.air_pressure = f_air_pressure;
			clone.speed = f_speed;
			clone.f50 = f_f50;
			clone.f63 = f_f63;
			clone.f80 = f_f80;
			clone.f100 = f_f100;
			clone.f125 = f_f125;
			clone.f160 = f_f160;
			clone.f200 = f_f200;
			clone.f250 = f_f250;
			clone.f315 = f_f315;
			clone.f400 = f_f400;
			clone.f500 = f_f500;
			clone.f630 = f_f630;
			clone.f800 = f_f800;
			clone.f1000 = f_f1000;
			clone.f1250 = f_f1250;
			clone.f1600 = f_f1600;
			clone.f2000 = f_f2000;
			clone.f2500 = f_f2500;
			clone.f3150 = f_f3150;
			clone.f4000 = f_f4000;
			clone.f5000 = f_f5000;
			clone.f6300 = f_f6300;
			clone.f8000 = f_f8000;
			clone.f10000 = f_f10000;
			return clone;
		}
		
		protected virtual _T_function_acoustic CreateInstance()
		{
			// Passes this object's DBProvider so the clone works against the same provider.
			return new _T_function_acoustic(DBProvider);
		}
	}
}
