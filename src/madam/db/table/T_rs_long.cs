using System;
using System.Data;
using core.db;

namespace madam.db.table
{
	/// <summary>
	/// Data object for long translated text from T_rs_long
	/// </summary>
	/// <seealso cref="DBBaseObject"/>
	public class T_rs_long : global::db.table._T_rs_long
	{
		public T_rs_long(ISIDBProvider provider): base(provider)
		{}

		public T_rs_long(object[] data): base(data)
		{ }

		public T_rs_long(ISIDBProvider provider, int id, int lang): base(provider, id, lang)
		{}

		/// <summary>
		/// Load content of a long translated text
		/// </summary>
		/// <param name="id">ID of the data row</param>
		/// <param name="lang">Language</param>
		/// <returns>True if loaded</returns>
		public bool Load(int id, int lang)
		{
			bool loaded = false;
			// rs_id anchors the row on the id alone. The two left joins fetch the
			// requested-language and English texts, so a row comes back whenever the id exists in
			// any language.
			string sql = "SELECT rs.text, rs_en.text FROM [rs_long] rs_id LEFT JOIN [rs_long] rs ON rs.id = rs_id.id AND rs.lang = " + lang +
				" LEFT JOIN [rs_long] rs_en ON rs_en.id = rs_id.id AND rs_en.lang = " + core.res.GUITextManager.ConstId.English + " WHERE rs_id.id=" + id;
			IDataReader reader = null;
			try
			{
				reader = DB.GetDataReader(sql);
				// Only the first row is read. An unknown id leaves text, id and lang unchanged and
				// returns false.
				if (reader.Read())
				{
					// NULL columns give empty texts.
					this.text = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
					m_EnglishText = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
					this.id = id;
					this.lang = lang;
					loaded = true;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return loaded;
		}

		/// <summary>
		/// Get content or English
		/// </summary>
		/// <param name="id">ID of the data row</param>
		/// <param name="lang">Language</param>
		/// <returns>Content</returns>
		public string GetContentOrEnglish(int id, int lang)
		{
			Load(id, lang);
			// The requested-language text is used unless it is empty; otherwise the English text
			// is returned.
			if (text != String.Empty) return text;
			return m_EnglishText;
		}

		/// <summary>
		/// Update content of a T_rs_long record
		/// </summary>
		/// <returns>Procedure error status</returns>
		public override int Update()
		{
			proc.update_rs_long op = new proc.update_rs_long(this);
			int newId = op.Execute(this.id, this.lang, this.text);
			// A zero id means a new record, so the procedure's result becomes its id.
			if (this.id == 0) this.id = newId;
			return newId;
		}

		/// <summary>
		/// Update long translated text
		/// </summary>
		/// <param name="provider">DB provider</param>
		/// <param name="id">ID of the data row</param>
		/// <param name="lang">Language</param>
		/// <param name="text">Text to update</param>
		/// <returns>ID of the updated record or new record</returns>
		public static int Update(ISIDBProvider provider, int id, int lang, string text)
		{
			T_rs_long record = new T_rs_long(provider);
			record.lang = lang;
			record.id = id;
			record.text = text;
			record.Update();
			return record.id;
		}

		/// <summary>
		/// Update long translated text
		/// </summary>
		/// <param name="context">Application context</param>
		/// <param name="id">ID of the data row</param>
		/// <param name="text">Text to update</param>
		/// <returns>ID of the updated record or new record</returns>
		public static int Update(core.application.IApplicationContext context, int id, string text)
		{
			// Uses the context's language and the context itself as the DB provider; the cast
			// throws if the context does not implement ISIDBProvider.
			return Update((ISIDBProvider)context, id, context.LanguageId, text);
		}

        public override void Validate(DBBaseObject.ESqlOperationType eOpType)
        {
        }

		/// <summary>
		/// English text
		/// </summary>
		public string EnglishText
		{
			get { return m_EnglishText; }
		}

		#region Private data members and interfaces

		protected string m_EnglishText = String.Empty;

		#endregion
	}
}
