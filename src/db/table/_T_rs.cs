using System;
using System.Data;
using core.db;

namespace db.table
{
	///<summary>
	///Table object for the table rs: translated texts, one row per text id and language.
	///</summary>
	///<remarks>Fields  <ul>
	///<li>[id] int NOT NULL</li>
	///<li>[lang] int NOT NULL</li>
	///<li>[text] nvarchar NOT NULL</li>
	///<li>[session] int NOT NULL</li>
	///</ul>
	///</remarks>
	public abstract class _T_rs : DBBaseObject
	{
		#region Member Variables

		protected int f_id;
		protected int f_lang;
		protected string f_text;
		protected int f_session;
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
		public virtual int session
		{
			get {return f_session;}
			set { f_session = value;}
		}
		#endregion

		#region Constructors
		public _T_rs() : base("rs") { Reset(); }
		public _T_rs(ISIDBProvider provider) : base(provider, "rs") { Reset(); }

		/// <summary>
		/// Entries are id, lang, text and session, boxed as their column types.
		/// </summary>
		public _T_rs(object[] data) : base("rs")
		{
			f_id = (int) data[0];
			f_lang = (int) data[1];
			f_text = (string) data[2];
			f_session = (int) data[3];
		}

		/// <summary>
		/// A record for the key (Id, Lang) that Update writes with the given session.
		/// </summary>
		public _T_rs(ISIDBProvider provider, int Id, int Lang, int Session) : base(provider, "rs")
		{
			Reset();
			f_id = Id;
			f_lang = Lang;
			f_session = Session;
		}
		#endregion

		#region Persistence Methods
		public void Reset()
		{
			f_id = 0;
			f_lang = 0;
			f_text = "";
			f_session = 0;
		}

		/// <summary>
		/// Columns are read by position in the order id, lang, text, session.
		/// </summary>
		public override void Read( IDataReader reader, int startColumn )
		{
			f_id = reader.GetInt32( startColumn);
			f_lang = reader.GetInt32( startColumn + 1);
			f_text = reader.GetString( startColumn + 2);
			f_session = reader.GetInt32( startColumn + 3);
		}

		/// <summary>
		/// Writes the record; the derived class decides how.
		/// </summary>
		/// <returns>The id of the record.</returns>
		public abstract int Update();

		/// <summary>
		/// Validates the fields of the table.
		/// </summary>
		public virtual void Validate(ESqlOperationType eOpType)
		{
			//Override this method in the inherited class
		}
		#endregion
	}
}
