using System;
using System.Data;
using System.Text;
using core.db;
using core.res;

namespace db.table
{	
	///<summary>
	///This is a auto generated Table Object class for the table _T_rs_long.
	///</summary>
	///<remarks>Fields  <ul>
	///<li>[id] int (4, 0)  NOT NULL</li>
	///<li>[lang] int (4, 0)  NOT NULL</li>
	///<li>[text] nvarchar (450, 0)  NOT NULL</li>
	///</ul>
	///</remarks>
	[Serializable]
	public class _T_rs_long
		: DBBaseObject, System.Runtime.Serialization.ISerializable
        , core.web.IViewStateSerializable
	{
		#region Member Variables

		protected int f_id;
		protected int f_lang;
		protected string f_text;
		#endregion

		#region Properties
		public virtual int id
		{
			get {return f_id;}
			set { f_id = value;}
		}		
		public virtual int lang
		{
			get {return f_lang;}
			set { f_lang = value;}
		}		
		public virtual string text
		{
			get {return f_text;}
			set { f_text = value;}
		}		

		#endregion

		#region Constructors
		public _T_rs_long() : base("rs_long") { Reset(); }
		public _T_rs_long(core.db.ISIDBProvider provider) : base(provider, "rs_long") { Reset(); }
				
		#endregion

		#region Serialization

		/// <summary>
		/// Keys "0" to "2" must match GetObjectData in both order and type.
		/// </summary>
		public _T_rs_long( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base("rs_long")
		{
			f_id = info.GetInt32( "0" );
			f_lang = info.GetInt32( "1" );
			f_text = info.GetString( "2" );
		}

		public _T_rs_long( object[] data) : this( data, 0) {}
		/// <summary>
		/// Entries are id, lang and text, starting at offset. id and lang must be boxed ints. No
		/// column here is nullable, so there are no null flags.
		/// </summary>
		public _T_rs_long( object[] data, int offset ) : base("rs_long")
		{
			f_id = (int) data[ offset + 0];
			f_lang = (int) data[ offset + 1];
			f_text = (string) data[ offset + 2];
		}

		/// <summary>
		/// The key is the pair (Id, Lang). Only 0/0 gives an empty new record. A pair such as (5,
		/// 0) is loaded and must exist, or EC_NOT_FOUND is raised.
		/// </summary>
		public _T_rs_long(core.db.ISIDBProvider provider, int Id, int Lang) : base(provider, "rs_long")
		{
			if( Id != 0 || Lang != 0)
			{
				if( !Load( Id, Lang ) )
					core.SIException.Raise( core.SIException.EErrorCode.EC_NOT_FOUND, new GUIResourceString("error.not_found"));
			}
			else
				this.Reset();
		}

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue( "0",  f_id );
			info.AddValue( "1",  f_lang );
			info.AddValue( "2",  f_text );
		}

        public virtual object[] GetSerializationData()
        {
			object[] data = 
			{
				f_id
				,f_lang
				,f_text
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
            switch (propertyName)
            {
                case "id"                         : f_id = (int) v;
                    break;
                case "lang"                       : f_lang = (int) v;
                    break;
                case "text"                       : f_text = (string) v;
                    break;
                default                           : throw new System.InvalidOperationException("Invalid property name: " + propertyName);
            }
        }

        /// <summary>
        /// get property value
        /// </summary>
        public object GetProperty(string sPropName)
        {
            switch (sPropName)
            {
                case "id"                         : return f_id;
                case "lang"                       : return f_lang;
                case "text"                       : return f_text;
                default                           : throw new System.InvalidOperationException("Invalid property name: " + sPropName);
            }
        }

        #endregion
		/// <summary>
		/// text starts as an empty string rather than null because the column is NOT NULL.
		/// </summary>
		public void Reset()
		{
			f_id = 0;
			f_lang = 0;
			f_text = "";
		}

		/// <summary>
		/// Loads the object, using the Primary Key as criteria.
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>True if the object was found.</returns>
        public bool Load( int Id, int Lang )
		{
			// Both key parts are set before the query, so they keep the requested values even when
			// no row is found.
			id = Id;	
			lang = Lang;	

			string filter = SQLColumns.id + "=" + ToSql(Id) + " and " + SQLColumns.lang + "=" + ToSql(Lang);

			return LoadOnWhere( filter );
		}

		public bool LoadOnWhere( string filter)
		{
			StringBuilder sql = new StringBuilder();  

			sql.Append( "SELECT *");
			sql.Append( " FROM [rs_long] ");

			sql.Append(" WHERE " + filter );
             return LoadOnSql(sql.ToString());
		}

		/// <summary>
		/// Columns are read by position from SELECT *, in the order id, lang, text. GetString
		/// assumes text is never NULL, which the NOT NULL column guarantees.
		/// </summary>
		public override void Read( IDataReader reader, int startColumn )
		{
			f_id = reader.GetInt32( startColumn);
			f_lang = reader.GetInt32( startColumn + 1);
			f_text = reader.GetString( startColumn + 2);
		}

		/// <summary>
		/// Inserts a row in the database using the object's current field values.
		/// </summary>
        public virtual void Insert()
		{
            BeforeValidate(ESqlOperationType.OP_INSERT);
            AutoValidate(ESqlOperationType.OP_INSERT);
            Validate(ESqlOperationType.OP_INSERT);

			StringBuilder sql = new StringBuilder();  

			sql.Append( "INSERT INTO [rs_long] ");
			sql.Append( "(");
			sql.Append(SQLColumns.id + ", " + SQLColumns.lang + ", " + SQLColumns.text);
			sql.Append( ")");
			// An id of 0 means "assign one": NextId supplies it before the VALUES clause is built.
			// A nonzero id is inserted as given, so inserting an existing (id, lang) pair hits the
			// key.
			if( 0 == f_id )
			{
				f_id = NextId;
			}

			sql.Append( " VALUES (");
			sql.Append( f_id.ToString() );
			sql.Append( ", " + f_lang.ToString() );
			sql.Append( ", " + ToSqlQuote( f_text ));
			sql.Append(")");

			// The affected row count is discarded, and the assigned id stays in f_id for the
			// caller to read.
			DB.ExecuteCommand( sql.ToString() );

        }

		/// <summary>
		/// Updates a record in the database with the object's current field values.
		/// </summary>
		/// <returns>The number of affected records.</returns> 
        public virtual int Update()
		{
            BeforeValidate(ESqlOperationType.OP_UPDATE);
            AutoValidate(ESqlOperationType.OP_UPDATE);
            Validate(ESqlOperationType.OP_UPDATE);

			StringBuilder sql = new StringBuilder();  
			sql.Append( "UPDATE [rs_long] SET ");
			// Only text changes. id and lang form the key and are used only in the WHERE clause.
			sql.Append( SQLColumns.text + "=" + ToSql( text )  );

			string sqlFilter = SQLColumns.id + "=" + f_id.ToString() + " and " + SQLColumns.lang + "=" + f_lang.ToString() ;
			sql.Append(" WHERE " + sqlFilter );
           return DB.ExecuteCommand(sql.ToString());
        }

		/// <summary>
		/// Deletes a record in the database based on the object's current field values.
		/// </summary>
        public virtual void Delete()
		{
			string sqlFilter = SQLColumns.id + "=" + f_id.ToString() + " and " + SQLColumns.lang + "=" + f_lang.ToString() ;

			string sql = "DELETE FROM [rs_long] WHERE " + sqlFilter;

			// Raises EC_NOT_FOUND when no row matches the (id, lang) pair.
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
		/// Count must match the number of persisted columns, which is 3 here.
		/// </summary>
		public class Columns
		{
			
			public const string id	= "id";
			public const string lang	= "lang";
			public const string text	= "text";

			public static int Count { get { return 3; } }

		}

		public class SQLColumns
		{
			
			public const string id	= "[id]";
			public const string lang	= "[lang]";
			public const string text	= "[text]";

		}
	}
}
