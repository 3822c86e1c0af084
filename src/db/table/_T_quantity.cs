using System;
using System.Runtime.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using core;
using core.db;
using core.res;
using core.web;

namespace db.table
{
    /// <summary>
    /// Class mapping to object of type quantity
    /// </summary>    
    [Serializable]
    public class _T_quantity : DBBaseObject, ISerializable, IViewStateSerializable
    {
	
	#region Properties

	
		
		protected int f_id;
		/// <summary>
		/// <br>primary key, 1(0), not null, constrained by PK_quantity</br>
		/// </summary>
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
		
		
		
		
		protected int f_s_name;
		/// <summary>
		/// <br> 2(1), not null, references s_quantity.id</br>
		/// </summary>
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
		
		
		
		
		protected int f_base_unit_id;
		/// <summary>
		/// <br> 3(2), not null, references unit.id</br>
		/// </summary>
		public virtual int base_unit_id 
		{
			get 
			{
				return f_base_unit_id;
			}
			set 
			{
				f_base_unit_id = value;
			}
		}
		
		
		
		
		protected bool f_is_sys;
		/// <summary>
		/// <br>4(3), not null</br>
		/// </summary>
		public virtual bool is_sys 
		{
			get 
			{
				return f_is_sys;
			}
			set 
			{
				f_is_sys = value;
			}
		}
		
	#endregion
	
	#region Constructors
	
		/// <summary>
		/// Deafault constructor of class quantity
		/// </summary>
		public _T_quantity() : base("quantity")
		{
			Reset();
		}

		/// <summary>
		/// Constructor of class quantity
		/// </summary>
		public _T_quantity(ISIDBProvider provider) : base(provider, "quantity")
		{
			Reset();
		}

		
		/// <summary>
		/// Serialization constructor of class quantity
		/// </summary>
		public _T_quantity(SerializationInfo info, StreamingContext context) : base("quantity")
		{
			// The string keys "0" to "3" must match those written by GetObjectData; renaming or
			// reordering either side breaks reading of stored objects.
			f_id = info.GetInt32("0");
			f_s_name = info.GetInt32("1");
			f_base_unit_id = info.GetInt32("2");
			f_is_sys = info.GetBoolean("3");
		}
		
		
		/// <summary>
		/// Unmarshaling constructor of class quantity
		/// </summary>
		public _T_quantity(object[] data) : this(data, 0)
		{
		}
		
		
		/// <summary>
		/// Unmarshaling constructor of class quantity
		/// </summary>
		public _T_quantity(object[] data, int offset) : base("quantity")
		{
			// The array layout is id, s_name, base_unit_id, is_sys starting at offset, the same
			// order GetSerializationData produces; a wrong type in any slot throws
			// InvalidCastException.
			f_id = (int)data[offset];
			f_s_name = (int)data[1+offset];
			f_base_unit_id = (int)data[2+offset];
			f_is_sys = (bool)data[3+offset];
		}
		
		
		/// <summary>
		/// Constructor of class quantity
		/// </summary>
		public _T_quantity(ISIDBProvider provider, int Id) : base(provider, "quantity")
		{
			// An Id of zero means a new, unsaved record, so nothing is loaded and all fields take
			// their defaults.
			if (Id != 0)
			{
				// load
				if (!Load(Id))
				{
					// A non-zero Id with no matching row raises instead of leaving a half-filled
					// object.
					SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND, new GUIResourceString("error.not_found"));
				}
			}
			else 
			{
				// preset
				Reset();
			}
		}
		

	#endregion

	#region Public methods

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("0", f_id);
			info.AddValue("1", f_s_name);
			info.AddValue("2", f_base_unit_id);
			info.AddValue("3", f_is_sys);
		}
		
		/// <summary>
		/// Returns the fields in the order the object[] constructor reads them, so the two must
		/// change together.
		/// </summary>
		public virtual object[] GetSerializationData()
		{
			object[] data = new object[]
			{
				f_id,
				f_s_name,
				f_base_unit_id,
				f_is_sys
			};
			return data;
		}
		

		/// <summary>
		/// Sets the value of specified property
		/// </summary>
		/// <param name="propertyName">Name of the property to be set</param>
		/// <param name="v">Value to be set</param>
		public void SetProperty(string propertyName, Object v)
		{
			switch (propertyName)
			{
				
				case Columns.id:
					// The value must already be of the column's exact type; a boxed long or string
					// throws InvalidCastException rather than being converted.
					f_id = (int)v;					
					break;
				
				case Columns.s_name:
					f_s_name = (int)v;					
					break;
				
				case Columns.base_unit_id:
					f_base_unit_id = (int)v;					
					break;
				
				case Columns.is_sys:
					f_is_sys = (bool)v;					
					break;
				
				default:
					throw new InvalidOperationException("Invalid property name: " + propertyName);
			}
		}

		/// <summary>
		/// Gets the value of specified property
		/// </summary>
		/// <param name="sPropName">The name of property to be retrieved</param>
		public Object GetProperty(string sPropName)
		{
			switch (sPropName)
			{
				
				case Columns.id:
					return f_id;
				
				case Columns.s_name:
					return f_s_name;
				
				case Columns.base_unit_id:
					return f_base_unit_id;
				
				case Columns.is_sys:
					return f_is_sys;
				
				default:
					throw new InvalidOperationException("Invalid property name: " + sPropName);
			}
		}
		
		/// <summary>
		/// Reset the value of all properties of this instance to the default
		/// </summary>
		public void Reset()
		{
			f_id = 0;
			f_s_name = 0;
			f_base_unit_id = 0;
			f_is_sys = false;
		}

		
		/// <summary>
		/// Loads the specified instance of quantity
		/// </summary>
		public bool Load(int Id)
		{
			// The id is set before the query runs, so it stays set even when no row is found.
			this.id = Id;
			// The filter is appended to the query unchanged, so any condition passed in is run
			// exactly as given.
			string strWhere = /*SQL*/"[id]="+ToSql(Id);
			return LoadOnWhere(/*SQL*/strWhere);
		}

		
		/// <summary>
		/// Loads the first instance of quantity met by given where sql condition
		/// </summary>
		public bool LoadOnWhere(string filter)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT *");
			sb.Append(" FROM [quantity] ");
			sb.Append(" WHERE "+filter);
			return LoadOnSql(sb.ToString());
		}
		
		#region Read
		
		/// <summary>
		/// Columns are read by position from startColumn, which lets one reader row hold several
		/// joined objects; the query must return id, s_name, base_unit_id, is_sys in this order.
		/// </summary>
		public override void Read(IDataReader reader, int startColumn)
		{
			f_id = reader.GetInt32(startColumn);
			f_s_name = reader.GetInt32(startColumn+1);
			f_base_unit_id = reader.GetInt32(startColumn+2);
			f_is_sys = reader.GetBoolean(startColumn+3);
		}

		#endregion
		
		
		/// <summary>
		/// Database INSERT operation for quantity
		/// </summary>
		public virtual void Insert()
		{
			// Normalizing runs first so the validation steps see the final field values.
			BeforeValidate(DBBaseObject.ESqlOperationType.OP_INSERT);
			AutoValidate(DBBaseObject.ESqlOperationType.OP_INSERT);
			Validate(DBBaseObject.ESqlOperationType.OP_INSERT);
			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO [quantity] ");
			sb.Append("(");
			sb.Append("[id], [s_name], [base_unit_id], [is_sys]");
			sb.Append(")");
			// A zero id is taken to mean unassigned, so a new id is taken from NextId just before
			// the insert; the new value stays in f_id afterwards.
			if (f_id == 0)
			{
				f_id = NextId;
			}
			sb.Append(" VALUES (");
			sb.Append(f_id.ToString());
			sb.Append(", " +  f_s_name.ToString());
			sb.Append(", " +  f_base_unit_id.ToString());
			sb.Append(", " + ToSql(f_is_sys));
			sb.Append(")");
			DB.ExecuteCommand(sb.ToString());
		}
		
		

		/// <summary>
		/// Database UPDATE operation for quantity
		/// </summary>
		public virtual int Update()
		{
			BeforeValidate(DBBaseObject.ESqlOperationType.OP_UPDATE);
			AutoValidate(DBBaseObject.ESqlOperationType.OP_UPDATE);
			Validate(DBBaseObject.ESqlOperationType.OP_UPDATE);
			StringBuilder sb = new StringBuilder();
			sb.Append("UPDATE [quantity] SET ");
			sb.Append("[s_name]=" + ToSql(f_s_name));
			sb.Append(", [base_unit_id]=" + ToSql(f_base_unit_id));
			sb.Append(", [is_sys]=" + ToSql(f_is_sys));
			// The row to change is picked by id only, so the id must be loaded or set before
			// Update is called; the return value is the affected row count, zero if no row
			// matched.
			string strWhere = "[id]="+f_id.ToString();
			sb.Append(" WHERE " + strWhere);
			return DB.ExecuteCommand(sb.ToString());
		}
		

		/// <summary>
		/// Database DELETE operation for quantity
		/// </summary>
		public virtual void Delete()
		{
			string strWhere = "[id]="+f_id.ToString();
			string strSql = /*SQL*/"DELETE FROM [quantity] WHERE " + strWhere;
			// Deleting a row that no longer exists raises not-found rather than passing silently.
			if (DB.ExecuteCommand(strSql) < 1)
			{
				SIException.Raise(SIException.EErrorCode.EC_NOT_FOUND);
			}
		}

		  

	
	#endregion
	
	#region Custom methods

		public virtual void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
		}
		
		public virtual void BeforeValidate(DBBaseObject.ESqlOperationType eOpType)
		{
			NormalizeFields();
		}
		
		public virtual void NormalizeFields()
		{
		}
		
		public virtual void AutoValidate(DBBaseObject.ESqlOperationType eOpType)
		{
		}

	
	#endregion
	
	#region SQL properties

		/// <summary>
		/// Object representing all non-BLOB columns of quantity
		/// </summary>
		public class Columns
		{
			/// <summary>
			/// Must equal the number of column constants below, four here.
			/// </summary>
			public static int Count
			{
				get
				{
					return 4;
				}
			}
			

	        public const string id = "id";
			public const string s_name = "s_name";
			public const string base_unit_id = "base_unit_id";
			public const string is_sys = "is_sys";
		}

		/// <summary>
		/// Object representing all SQL columns of quantity
		/// </summary>
		public class SQLColumns
		{
	        public const string id = "[id]";
			public const string s_name = "[s_name]";
			public const string base_unit_id = "[base_unit_id]";
			public const string is_sys = "[is_sys]";
		}
	
	#endregion
	}
}
