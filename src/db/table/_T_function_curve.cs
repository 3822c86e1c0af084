/*
 * Maps one row of the function_curve table onto eleven fields and moves those fields between the
 * database, a positional object array, a SerializationInfo keyed "0" to "10", and lookups by
 * column name. Loading goes Load to LoadOnWhere to the base LoadOnSql, and Read fills the fields
 * from a reader row starting at a given column. Insert and Update first run BeforeValidate (which
 * calls NormalizeFields), then AutoValidate, then Validate. After that they build literal SQL text
 * from the fields and run it through DB.ExecuteCommand. The serialization keys, array slots and
 * reader ordinals all follow the same field order, so a new column has to be added to each of them
 * and to Columns.Count together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

using core;
using core.db;
using core.res;
using core.web;

namespace db.table
{
	/// <summary>
	/// Row object for function_curve; subclasses extend it through the virtual properties, the
	/// validation hooks and CreateInstance.
	/// </summary>
	[Serializable]
	public class _T_function_curve : DBBaseObject, ISerializable, IViewStateSerializable, ICloneable
	{
		/// <summary>
		/// Plain column names, used as the keys SetProperty and GetProperty accept and as the field
		/// names passed to the validation warning.
		/// </summary>
		public class Columns
		{
			public const string id = "id";
			public const string function_id = "function_id";
			public const string direction = "direction";
			public const string step_name = "step_name";
			public const string identifier = "identifier";
			public const string function_step_id = "function_step_id";
			public const string supply_voltage = "supply_voltage";
			public const string xmin = "xmin";
			public const string xmax = "xmax";
			public const string xmin_work = "xmin_work";
			public const string xmax_work = "xmax_work";
			/// <summary>
			/// Count is a fixed number rather than derived from the constants, and
			/// GetSerializationData sizes its array from it, so it must equal the number of fields.
			/// </summary>
			public static int Count { get { return 11; } }
		}

		/// <summary>
		/// Bracketed names keep SQL Server identifier quoting, and they are what the query builders
		/// and filters concatenate.
		/// </summary>
		public class SQLColumns
		{
			public const string id = "[id]";
			public const string function_id = "[function_id]";
			public const string direction = "[direction]";
			public const string step_name = "[step_name]";
			public const string identifier = "[identifier]";
			public const string function_step_id = "[function_step_id]";
			public const string supply_voltage = "[supply_voltage]";
			public const string xmin = "[xmin]";
			public const string xmax = "[xmax]";
			public const string xmin_work = "[xmin_work]";
			public const string xmax_work = "[xmax_work]";
		}

		protected int f_id;
		protected int f_function_id;
		/// <summary>
		/// The direction is held as an enum but travels as a short in serialization, in the object
		/// array and in the reader, while the INSERT and UPDATE text writes it as an int.
		/// </summary>
		protected FunctionDirection f_direction;
		protected string f_step_name;
		protected int f_identifier;
		protected int f_function_step_id;
		protected double f_supply_voltage;
		protected double f_xmin;
		protected double f_xmax;
		protected double f_xmin_work;
		protected double f_xmax_work;

		public virtual int id
		{
			get { return f_id; }
			set { f_id = value; }
		}

		public virtual int function_id
		{
			get { return f_function_id; }
			set { f_function_id = value; }
		}

		public virtual FunctionDirection direction
		{
			get { return f_direction; }
			set { f_direction = value; }
		}

		public virtual string step_name
		{
			get { return f_step_name; }
			set { f_step_name = value; }
		}

		public virtual int identifier
		{
			get { return f_identifier; }
			set { f_identifier = value; }
		}

		public virtual int function_step_id
		{
			get { return f_function_step_id; }
			set { f_function_step_id = value; }
		}

		public virtual double supply_voltage
		{
			get { return f_supply_voltage; }
			set { f_supply_voltage = value; }
		}

		public virtual double xmin
		{
			get { return f_xmin; }
			set { f_xmin = value; }
		}

		public virtual double xmax
		{
			get { return f_xmax; }
			set { f_xmax = value; }
		}

		public virtual double xmin_work
		{
			get { return f_xmin_work; }
			set { f_xmin_work = value; }
		}

		public virtual double xmax_work
		{
			get { return f_xmax_work; }
			set { f_xmax_work = value; }
		}

		public _T_function_curve() : base("function_curve") { Reset(); }
		public _T_function_curve(ISIDBProvider provider) : base(provider, "function_curve") { Reset(); }
		/// <summary>
		/// Deserialization constructor: keys "0" to "10" must match GetObjectData exactly, and it
		/// uses the provider-less base constructor.
		/// </summary>
		public _T_function_curve(SerializationInfo info, StreamingContext context)
			: base("function_curve")
		{
			f_id = info.GetInt32("0");
			f_function_id = info.GetInt32("1");
			// Read back as Int16 because GetObjectData stores the enum cast to short.
			f_direction = (FunctionDirection)info.GetInt16("2");
			f_step_name = info.GetString("3");
			f_identifier = info.GetInt32("4");
			f_function_step_id = info.GetInt32("5");
			f_supply_voltage = info.GetDouble("6");
			f_xmin = info.GetDouble("7");
			f_xmax = info.GetDouble("8");
			f_xmin_work = info.GetDouble("9");
			f_xmax_work = info.GetDouble("10");
		}

		public _T_function_curve(object[] data) : this(data, 0) { }
		/// <summary>
		/// The offset lets several objects be read from one concatenated array; with offset 11,
		/// slots 11 to 21 are used. Each cast is an unboxing, so slots must hold exactly the boxed
		/// types: a boxed int in slot 2 throws InvalidCastException rather than converting to
		/// short.
		/// </summary>
		public _T_function_curve(object[] data, int offset)
			: base("function_curve")
		{
			f_id = (int)data[0 + offset];
			f_function_id = (int)data[1 + offset];
			f_direction = (FunctionDirection)((short)data[2 + offset]);
			f_step_name = (string)data[3 + offset];
			f_identifier = (int)data[4 + offset];
			f_function_step_id = (int)data[5 + offset];
			f_supply_voltage = (double)data[6 + offset];
			f_xmin = (double)data[7 + offset];
			f_xmax = (double)data[8 + offset];
			f_xmin_work = (double)data[9 + offset];
			f_xmax_work = (double)data[10 + offset];
		}

		/// <summary>
		/// Constructor loads data object from db based on the key(ID) given. If the key is 0 a new (empty) object is created.
		/// If no record is found then raises SIException.EC_NOT_FOUND
		/// </summary>
		public _T_function_curve(ISIDBProvider provider, int Id)
			: base(provider, "function_curve")
		{
			// A key of 0 means a new record, so the fields get their reset values and nothing is
			// queried.
			if (Id == 0)
			{
				Reset();
				return;
			}

			// Load returns false when no row matches, which turns into the not-found error here.
			if (!Load(Id))
			{
				SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND, new GUIResourceString("error.not_found"));
			}
		}


		/// <summary>
		/// Serializes the object for transport
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("0", this.f_id);
			info.AddValue("1", this.f_function_id);
			// Stored as short so that the deserialization constructor's GetInt16 finds the same
			// type.
			info.AddValue("2", (short)this.f_direction);
			info.AddValue("3", this.f_step_name);
			info.AddValue("4", this.f_identifier);
			info.AddValue("5", this.f_function_step_id);
			info.AddValue("6", this.f_supply_voltage);
			info.AddValue("7", this.f_xmin);
			info.AddValue("8", this.f_xmax);
			info.AddValue("9", this.f_xmin_work);
			info.AddValue("10", this.f_xmax_work);
		}
	

		public virtual object [] GetSerializationData()
		{
			// Produces the layout the object[] constructor reads back with offset 0.
			object [] data = new object [Columns.Count];
			data[0] = this.f_id;
			data[1] = this.f_function_id;
			data[2] = (short)this.f_direction;
			data[3] = this.f_step_name;
			data[4] = this.f_identifier;
			data[5] = this.f_function_step_id;
			data[6] = this.f_supply_voltage;
			data[7] = this.f_xmin;
			data[8] = this.f_xmax;
			data[9] = this.f_xmin_work;
			data[10] = this.f_xmax_work;
			return data;
		}

		/// <summary>
		/// Use this to set properties on this object
		/// </summary>
		public void SetProperty(string propertyName, object v)
		{
			switch (propertyName)
			{
				// Each case is a direct unboxing cast, so v must carry the exact type: a boxed int
				// passed for supply_voltage throws InvalidCastException instead of converting. An
				// unknown name throws InvalidOperationException.
				case "id": f_id = (int)v; break;
				case "function_id": f_function_id = (int)v; break;
				case "direction": f_direction = (FunctionDirection)v; break;
				case "step_name": f_step_name = (string)v; break;
				case "identifier": f_identifier = (int)v; break;
				case "function_step_id": f_function_step_id = (int)v; break;
				case "supply_voltage": f_supply_voltage = (double)v; break;
				case "xmin": f_xmin = (double)v; break;
				case "xmax": f_xmax = (double)v; break;
				case "xmin_work": f_xmin_work = (double)v; break;
				case "xmax_work": f_xmax_work = (double)v; break;
				default: throw new System.InvalidOperationException("Invalid property name: " + propertyName);
			}
		}

		/// <summary>
		/// Use this to get properties on this object
		/// </summary>
		public object GetProperty(string sPropName)
		{
			switch (sPropName)
			{
				case "id": return f_id;
				case "function_id": return f_function_id;
				// Returns the boxed enum, unlike GetSerializationData, which returns a short.
				case "direction": return f_direction;
				case "step_name": return f_step_name;
				case "identifier": return f_identifier;
				case "function_step_id": return f_function_step_id;
				case "supply_voltage": return f_supply_voltage;
				case "xmin": return f_xmin;
				case "xmax": return f_xmax;
				case "xmin_work": return f_xmin_work;
				case "xmax_work": return f_xmax_work;
				default: throw new System.InvalidOperationException("Invalid property name: " + sPropName);
			}
		}

		/// <summary>
		/// Reset vseh elementov, da ustrezajo novemu objektu. Ključ je v tem primeru postavljen
		/// na 0 (nov objekt).
		/// Reset all values to match empty (new) object. The key value is in that case set to 0 (new object)
		/// </summary>
		public void Reset()
		{
			f_id = 0;
			f_function_id = 0;
			f_direction = FunctionDirection.None;
			// Reset uses an empty string rather than null, so AutoValidate's Length check works on
			// a reset object.
			f_step_name = "";
			f_identifier = 0;
			f_function_step_id = 0;
			f_supply_voltage = 0.0;
			f_xmin = 0.0;
			f_xmax = 0.0;
			f_xmin_work = 0.0;
			f_xmax_work = 0.0;
		}

		/// <summary>
		/// Loads the data object from the database for the specified id.
		/// Returns false if no record is found.
		/// </summary>
		public bool Load(int Id)
		{
			// The id is assigned before the query runs, so it holds the requested key even when no
			// row is found.
			id = Id;
			string filter = SQLColumns.id + "=" + DBBaseObject.ToSql(Id);
			return LoadOnWhere(filter);
		}

		/// <summary>
		/// The filter is appended verbatim after WHERE, so the caller supplies complete SQL
		/// condition text, typically built with SQLColumns names and ToSql. SELECT * makes the
		/// table's column order the one Read must match.
		/// </summary>
		public bool LoadOnWhere(string filter)
		{
			StringBuilder sql = new StringBuilder();

			sql.Append("SELECT *");
			sql.Append(" FROM [function_curve] ");
			sql.Append(" WHERE " + filter);

			return LoadOnSql(sql.ToString());
		}

		/// <summary>
		/// Read values from the current row in the Data Reader
		/// This function is used internaly and should not be used in normal circumstances.
		/// Preferably use the LoadOnSql function
		/// </summary>
		override public void Read(IDataReader reader, int startColumn)
		{
			// Fields are taken by position from startColumn, which lets a joined row hold this
			// table's columns after other columns, in the same order as Columns.
			f_id = reader.GetInt32(startColumn + 0);
			f_function_id = reader.GetInt32(startColumn + 1);
			f_direction = (FunctionDirection)reader.GetInt16(startColumn + 2);
			f_step_name = reader.GetString(startColumn + 3);
			f_identifier = reader.GetInt32(startColumn + 4);
			f_function_step_id = reader.GetInt32(startColumn + 5);
			f_supply_voltage = reader.GetDouble(startColumn + 6);
			f_xmin = reader.GetDouble(startColumn + 7);
			f_xmax = reader.GetDouble(startColumn + 8);
			f_xmin_work = reader.GetDouble(startColumn + 9);
			f_xmax_work = reader.GetDouble(startColumn + 10);
		}


		/// <summary>
		/// Insert data 
		/// </summary>
		public virtual void Insert()
		{
			// Order matters: normalization happens inside BeforeValidate before the length check
			// in AutoValidate, and the subclass Validate runs last, before any SQL is built.
			this.BeforeValidate(ESqlOperationType.OP_INSERT);
			this.AutoValidate(ESqlOperationType.OP_INSERT);
			this.Validate(ESqlOperationType.OP_INSERT);
			StringBuilder sql = new StringBuilder();

			sql.Append("INSERT INTO [function_curve] ");
			sql.Append("(");
			sql.Append(SQLColumns.id + ", " + SQLColumns.function_id + ", " + SQLColumns.direction + ", " + SQLColumns.step_name + ", " + SQLColumns.identifier + ", " + SQLColumns.function_step_id + ", " + SQLColumns.supply_voltage + ", " + SQLColumns.xmin + ", " + SQLColumns.xmax + ", " + SQLColumns.xmin_work + ", ");
			sql.Append(SQLColumns.xmax_work);
			sql.Append(")");

			// ******************* here we use our own key generation, db provider specific ******************
			// if no id was specified
			if (f_id == 0)
			{
				// Only a zero id draws a new key from NextId; a nonzero id is inserted as given.
				f_id = this.NextId;
			}

			sql.Append(" VALUES (");
			sql.Append(f_id.ToString());
			sql.Append(", " + f_function_id.ToString()); 
			// Written as the enum's integer value.
			sql.Append(", " + ((int)f_direction).ToString()); 
			sql.Append(", " + ToSqlQuote(f_step_name));
			sql.Append(", " + f_identifier.ToString()); 
			sql.Append(", " + f_function_step_id.ToString()); 
			// Doubles pass through ToSql so that their SQL literal form comes from the base class
			// rather than the current culture's ToString.
			sql.Append(", " + ToSql(f_supply_voltage)); 
			sql.Append(", " + ToSql(f_xmin)); 
			sql.Append(", " + ToSql(f_xmax)); 
			sql.Append(", " + ToSql(f_xmin_work)); 
			sql.Append(", " + ToSql(f_xmax_work)); 
			sql.Append(")");

			DB.ExecuteCommand(sql.ToString());
		}

		/// <summary>
		/// Returns whatever ExecuteCommand returns; Delete treats that value as an affected-row
		/// count.
		/// </summary>
		public virtual int Update()
		{
			this.BeforeValidate(ESqlOperationType.OP_UPDATE);
			this.AutoValidate(ESqlOperationType.OP_UPDATE);
			this.Validate(ESqlOperationType.OP_UPDATE);
			StringBuilder sql = new StringBuilder();

			sql.Append("UPDATE [function_curve] SET ");
			sql.Append(SQLColumns.function_id + "=" + ToSql(f_function_id));
			sql.Append(", " + SQLColumns.direction + "=" + ((int)f_direction).ToString());
			sql.Append(", " + SQLColumns.step_name + "=" + ToSql(f_step_name));
			sql.Append(", " + SQLColumns.identifier + "=" + ToSql(f_identifier));
			sql.Append(", " + SQLColumns.function_step_id + "=" + ToSql(f_function_step_id));
			sql.Append(", " + SQLColumns.supply_voltage + "=" + ToSql(f_supply_voltage));
			sql.Append(", " + SQLColumns.xmin + "=" + ToSql(f_xmin));
			sql.Append(", " + SQLColumns.xmax + "=" + ToSql(f_xmax));
			sql.Append(", " + SQLColumns.xmin_work + "=" + ToSql(f_xmin_work));
			sql.Append(", " + SQLColumns.xmax_work + "=" + ToSql(f_xmax_work));

			// The id appears only in the WHERE clause, never in SET, so Update cannot change a
			// row's key.
			string sqlFilter = SQLColumns.id + "=" + f_id.ToString();
			sql.Append(" WHERE " + sqlFilter);

			return DB.ExecuteCommand(sql.ToString());
		}

		public virtual void Delete()
		{
			string sqlFilter = SQLColumns.id + "=" + f_id.ToString();
			string sql = "DELETE FROM [function_curve] WHERE " + sqlFilter;

			// Delete runs no validation hooks; matching no row raises EC_NOT_FOUND.
			if (DB.ExecuteCommand(sql) < 1)
			{
				SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND);
			}
		}

		/// <summary>
		/// Empty hook, called last by Insert and Update, for subclass checks.
		/// </summary>
		public virtual void Validate(ESqlOperationType eOpType)
		{

		}

		public virtual void BeforeValidate(ESqlOperationType eOpType)
		{
			// Subclasses that override NormalizeFields get their changes applied before
			// AutoValidate checks lengths.
			this.NormalizeFields();
		}

		public virtual void NormalizeFields()
		{

		}

		public virtual void AutoValidate(ESqlOperationType eOpType)
		{
			SIWarning warning = new SIWarning();
			// For example, a 51-character step name marks the step_name field; a name of 50
			// characters or fewer passes.
			if (f_step_name.Length > 50) warning.MarkField(Columns.step_name);
			warning.Process();

			return;
		}

		public virtual object Clone()
		{
			// CreateInstance lets a subclass clone produce its own type, and the copy goes through
			// the virtual properties, so overridden setters run.
			_T_function_curve clone = CreateInstance();
			clone.id = this.id;
			clone.function_id = this.function_id;
			clone.direction = this.direction;
			clone.step_name = this.step_name;
			clone.identifier = this.identifier;
			clone.function_step_id = this.function_step_id;
			clone.supply_voltage = this.supply_voltage;
			clone.xmin = this.xmin;
			clone.xmax = this.xmax;
			clone.xmin_work = this.xmin_work;
			clone.xmax_work = this.xmax_work;
			return clone;
		}

		protected virtual _T_function_curve CreateInstance()
		{
			// The clone shares this object's provider.
			return new _T_function_curve(this.DBProvider);
		}
	}
}
