using System;
using System.Web;

namespace core.db
{
	/// <summary>
	/// Database Provider For Testing
	/// 
	/// the purpose is to compare old results defined by stored procedures
	/// with new results defined by several service objects.
	/// </summary>
	public class OneTimeDBProvider : ISIDBProvider, IDisposable
	{
		/// <Summary>Database connection</Summary>
		protected SIDB m_DB = null;

		/// <summary>
		/// Get database connection
		/// </summary>
		public SIDB DB
		{
			get
			{
				return this.m_DB;
			}
		}

		/// <summary>
		/// Set database connection
		/// </summary>
		/// <param name="db">db</param>
		internal void SetDB(SIDB db)
		{
			this.m_DB = db;
		}

		/// <Summary>Default value</Summary>
		public OneTimeDBProvider()
		{
		}

		/// <Summary>
		/// Construct from existing DB object.
		/// </Summary>
		/// <param name="db">db</param>
		public OneTimeDBProvider(SIDB db)
		{
			this.m_DB = db;
		}

		/// <summary>
		/// Dispose resources on page runs out of scope (using statement).
		/// </summary>
		public void Dispose()
		{
			// Only closes the connection; the reference is kept, so later use of DB goes to a
			// closed connection.
			if (this.m_DB != null)
				this.m_DB.Close();
		}
	}
}
