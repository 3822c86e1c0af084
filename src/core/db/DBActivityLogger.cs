using core.system;

namespace core.db {
	/// <summary>
	/// An activity logger
	/// </summary>
	public class DBActivityLogger {
		protected ISystemUser m_User;
		/// <summary>
		/// The user is only stored here. The base LogEvent ignores every query, so subclasses must
		/// override it to log anything.
		/// </summary>
		public DBActivityLogger(ISystemUser user) {
			m_User = user;
		}
		/// <summary>
		/// Log a SELECT, INSERT, UPDATE, DELETE or execute of a stored procedure
		/// </summary>
		/// <param name="query">The query that should be logged.</param>
		public virtual void LogEvent(string query) {
		}
	}
}
