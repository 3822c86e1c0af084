using System.Data;
using System.Data.SQLite;

namespace core.db.SQLite
{
	/// <summary>
	/// Database session on an SQLite file through System.Data.SQLite.
	/// </summary>
	public class SQLiteDB : SIDB
	{
		public SQLiteDB(ISIDBProvider owner, string connectionString)
			: base(owner, connectionString)
		{
		}

		protected override IDbConnection CreateConnection()
		{
			return new SQLiteConnection(m_ConnectionString);
		}

		protected override IDbCommand CreateCommand(string query)
		{
			return new SQLiteCommand(query, (SQLiteConnection)DBConnection);
		}
	}
}
