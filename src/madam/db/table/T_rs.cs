/*
 * Reads and writes rows of the rs table, keyed by id and language. Load fetches the requested
 * language's text and the English text for the same id in one query, and GetContentOrEnglish uses
 * that English text when the translation is empty. Updates go through the update_rs procedure,
 * whose returned id is kept when the record had none.
 */
using System.Text;
using core.db;
using core.system;
using System.Data;
using madam.db.proc;
using db.table;

namespace madam.db.table
{
	public class T_rs : _T_rs, IDbDictionary, IDataObject
	{
		protected string m_EnglishText = string.Empty;

		public T_rs()
		{
		}


		public T_rs(ISIDBProvider provider)
			: base(provider)
		{
		}


		public T_rs(object[] data)
			: base(data)
		{
		}


		public T_rs(ISIDBProvider provider, int id, int lang, int session)
			: base(provider, id, lang, session)
		{
		}


		#region Public stuff

		public bool Load(int id, int nLang)
		{
			bool success = false;

			// The English row drives the join: if the id has no English row, Read returns false
			// and Load reports failure even when a translation exists.
			string strSql = "SELECT rs.text, rs_en.text FROM [rs] rs_en LEFT JOIN rs " +
				"ON rs_en.id = rs.id AND rs.lang = " + nLang +
				" WHERE rs_en.id=" + id + " AND rs_en.lang=" + core.res.GUITextManager.ConstId.English;
			IDataReader reader = null;
			try
			{
				reader = DB.GetDataReader(strSql);
				if (reader.Read())
				{
					// A missing translation leaves the text empty, so the English text is used.
					text = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);

					if (!reader.IsDBNull(1))
						m_EnglishText = reader.GetString(1);

					this.id = id;
					this.lang = nLang;

					success = true;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return success;
		}


		public override int Update()
		{
			update_rs op = new update_rs(this);
			int newId = op.Execute(id, lang, text, session);
			// A new record (id 0) takes the id the procedure returns; an existing id is kept,
			// though the returned value is still passed back.
			if (id == 0)
				id = newId;
			return newId;
		}

		public string GetContentOrEnglish(int id, int lang)
		{
			Load(id, lang);
			if (this.text != string.Empty)
				return this.text;
			else
				return this.m_EnglishText;
		}

		/// <summary>
		/// Builds a one-off record and returns its id after Update, so a caller passing id 0 gets
		/// the newly assigned id.
		/// </summary>
		public static int Update(ISIDBProvider provider, int id, int lang, string text, int session)
		{
			T_rs record;

			record = new T_rs(provider);
			record.lang = lang;
			record.id = id;
			record.text = text;
			record.session = session;

			record.Update();

			return record.id;
		}

		public static int Update(core.application.IApplicationContext context, int id, string text, int session)
		{
			// Uses the context's current language and casts the context to ISIDBProvider, so the
			// context must implement it or the cast throws InvalidCastException.
			return T_rs.Update((ISIDBProvider)context, id, context.LanguageId, text, session);
		}

		public override void Validate(DBBaseObject.ESqlOperationType eOpType)
		{
		}

		public string EnglishText { get { return m_EnglishText; } }

		#endregion
	}
}
