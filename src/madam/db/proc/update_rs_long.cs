namespace madam.db.proc
{
	using System.Data.SqlClient;
	using core.db;
	using core.util;

	/// <summary>
	/// Procedure object for updating or inserting long translated text to database
	/// </summary>
	public class update_rs_long : DBBaseObject
	{
		
		/// <summary>
		/// Create procedure object
		/// </summary>
		/// <param name="db">DB provider</param>
		public update_rs_long(ISIDBProvider db): base(db, "update_rs_long") {}

		/// <summary>
		/// Execute procedure
		/// </summary>
		/// <param name="id">ID of the data row</param>
		/// <param name="lang">Language</param>
		/// <param name="text">Text to update</param>
		/// <returns>Either ID of the updated record or a new record</returns>
		public int Execute(int id, int lang, string text)
		{
			string query;
			// int.MinValue for id or language, and a null text, are sent as SQL NULL. Text is
			// quoted through ToSqlQuote.
			query = "EXEC proc_update_rs_long " + (id == int.MinValue ? "NULL": id.ToString()) + "," + 
				(lang == int.MinValue ? "NULL": lang.ToString()) + "," +
				(text == null ? "NULL" : ToSqlQuote(text));
			return DB.GetDBScalarInteger(query, true);
		}

	}
}
