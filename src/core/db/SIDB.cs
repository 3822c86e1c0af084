/*
 * Runs SQL through an ADO.NET connection that is opened on first use and may be wrapped in one
 * transaction; subclasses supply the concrete connection and commands. Every query passes through
 * GetDBCommand, which logs it, appends a QueryExecutionInfo and enlists the current transaction.
 * The execute methods lock the instance, time the call, add the time to the running total and
 * rethrow failures as the exception built by CreateException. When no transaction is open,
 * ExecuteCommand and GetDBScalar close the connection afterwards if auto-close is on, while
 * GetDataReader leaves it open for the returned reader. The GetReaderData overloads turn rows into
 * object arrays or IDataObject instances, and some can cache results in DBCache.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using core.res;
using core.util;
using core.application;
using System.Reflection;

namespace core.db
{
	public abstract class SIDB : IDisposable 
	{
		/// <summary>
		/// Used only by the parameterless BeginTransaction; the base BeginTransaction(string) does
		/// not pass the name on to the connection.
		/// </summary>
		private const string TRANSACTION_NAME = "SI.transaction";

        /// <summary>
        /// Assigned as DBProvider to every DBBaseObject built by the generic GetReaderData
        /// overloads.
        /// </summary>
        protected ISIDBProvider m_Owner;

		protected IDbConnection m_DBConnection = null;
		protected IDbTransaction m_DBTransaction = null;

		protected string m_ConnectionString = null;
		protected bool m_AutoClose = true;
		protected TimeSpan m_DBProcessingTime = TimeSpan.Zero;
		/// <summary>
		/// Gains one entry per GetDBCommand call, including commands that later fail, and nothing
		/// in this class clears it, so QueriesCount counts every command since construction.
		/// </summary>
		protected List<QueryExecutionInfo> m_Queries = new List<QueryExecutionInfo> ();
		public TimeSpan DBProcessingTime { get { return m_DBProcessingTime; } }
		public int QueriesCount { get { return m_Queries.Count; } }
		public List<QueryExecutionInfo> Queries { get { return m_Queries; } }

		/// <summary>
		/// Entry for the most recent command; the finally blocks store its elapsed time, and
		/// CreateException uses its query text as TraceData.
		/// </summary>
		protected QueryExecutionInfo m_CurrentQueryInfo;
		protected DBActivityLogger m_Logger = null;
		public DBActivityLogger Logger { get { return m_Logger; } set { m_Logger = value; } }

        public SIDB (ISIDBProvider owner, string connectionString)
		{
            m_Owner = owner;
			m_ConnectionString = connectionString;
		}

        public SIDB(ISIDBProvider owner, string connectionString, bool autoClose)
            : this (owner, connectionString)
		{
			m_AutoClose = autoClose;
		}


		/// <summary>
		/// Going through DBConnection opens the connection if needed. Until Commit or Rollback,
		/// commands built by GetDBCommand join this transaction, and the execute methods skip
		/// AutoClose so the connection stays open.
		/// </summary>
		public virtual void BeginTransaction (string name)
		{
			m_DBTransaction = DBConnection.BeginTransaction (IsolationLevel.ReadCommitted);
		}

		public void BeginTransaction ()
		{
			BeginTransaction (TRANSACTION_NAME);
		}

		protected abstract IDbConnection CreateConnection ();

		/// <summary>
		/// Lazy: the first access creates and opens the connection. After Close, AutoClose or
		/// Dispose set the field to null, the next access opens a new one.
		/// </summary>
		public IDbConnection DBConnection
		{
			get
			{
				if( m_DBConnection == null )
				{
					m_DBConnection = CreateConnection ();
					m_DBConnection.Open ();
				}
				return m_DBConnection;
			}
		}

		/// <summary>
		/// Closes regardless of m_AutoClose and leaves m_DBTransaction untouched.
		/// </summary>
		public void Close ()
		{
			if( m_DBConnection != null )
			{
				m_DBConnection.Close ();
				m_DBConnection = null;
			}
		}
		/// <summary>
		/// With auto-close on, this runs after commands that run outside a transaction, and after
		/// Commit or Rollback.
		/// </summary>
		public void AutoClose ()
		{
			if (m_DBConnection != null && m_AutoClose)
			{
				m_DBConnection.Close ();
				m_DBConnection = null;
			}
		}

		public void Commit ()
		{
			if (m_DBTransaction != null)
			{
				m_DBTransaction.Commit ();
				m_DBTransaction = null;
				AutoClose ();
			}
		}

		/// <summary>
		/// Any exception from the provider's Rollback is swallowed; in that case m_DBTransaction
		/// keeps its value, but AutoClose still runs.
		/// </summary>
		public void Rollback ()
		{
			if (m_DBTransaction != null)
			{
				try
				{
					m_DBTransaction.Rollback ();
					m_DBTransaction = null;
				}
				catch{}
				AutoClose ();
			}
		}


		/// <summary>
		/// Hook for subclasses; returning empty text makes CreateException fall back to the generic
		/// message.
		/// </summary>
		protected virtual IGUIText GetCustomErrorMessage (Exception e)
		{
			return GUIResourceString.Empty;
		}

		/// <summary>
		/// Builds an SIException from the custom or generic message and the caught exception, and
		/// attaches the last query text as TraceData.
		/// </summary>
		protected virtual Exception CreateException (Exception catched)
		{
			SIException result = null;
			string lastQuery = m_CurrentQueryInfo != null ? m_CurrentQueryInfo.Query : string.Empty;
			IGUIText text = GetCustomErrorMessage (catched);
			if (text.IsEmpty)
				text = new GUIString ("Invalid database operation.");
			result = new SIException (text, catched);
			result.TraceData = lastQuery;
			return result;
		}
		

		protected abstract IDbCommand CreateCommand (string query);
		
		/// <summary>
		/// Called at the start of every execution, so the query is logged and recorded before the
		/// provider sees it.
		/// </summary>
		protected IDbCommand GetDBCommand (string query)
		{
			if (m_Logger != null) m_Logger.LogEvent (query);
			m_CurrentQueryInfo = new QueryExecutionInfo(query, TimeSpan.Zero);
			m_Queries.Add (m_CurrentQueryInfo);
			IDbCommand cmd = CreateCommand (query);
			if (m_DBTransaction != null)
			{
				cmd.Transaction = m_DBTransaction;
			}
			return cmd;
		}

		/// <summary>
		/// Returns the affected-row count from ExecuteNonQuery. In the finally block the timing is
		/// recorded first, then the lock is released, then the connection is auto-closed if no
		/// transaction is open.
		/// </summary>
		public int ExecuteCommand (string query)
		{
			DateTime start = DateTime.Now;
			int result = 0;
			try
			{
				Monitor.Enter (this);
				IDbCommand cmd = GetDBCommand (query);
				result = cmd.ExecuteNonQuery ();
			}
			catch (Exception e)
			{
				throw CreateException (e);
			}
			finally
			{
				if (m_CurrentQueryInfo != null)
				{
					m_CurrentQueryInfo.ExecutionTime = DateTime.Now.Subtract (start);
					m_DBProcessingTime = m_DBProcessingTime.Add (m_CurrentQueryInfo.ExecutionTime);
				}
				Monitor.Exit (this);
				if (m_DBTransaction == null) AutoClose ();
			}
			return result;
		}

		/// <summary>
		/// The connection is never auto-closed here, because closing it would leave the returned
		/// reader unusable; the caller must close the reader. The lock is held only while the
		/// command is run, not while the reader is consumed.
		/// </summary>
		public virtual IDataReader GetDataReader (string query)
		{
			IDataReader result = null;
			DateTime start = DateTime.Now;
			try
			{
				Monitor.Enter (this);
				IDbConnection conn = DBConnection;
				// A busy connection is only logged; execution still goes ahead.
				if (conn.State == ConnectionState.Fetching)
				{
					CurrentApplication.Instance.EventLog.Log ("Connection busy");
				}
				IDbCommand cmd = GetDBCommand (query);
				
				result = cmd.ExecuteReader ();
			}
			catch (Exception e)
			{
				throw CreateException (e);
			}
			finally
			{
				if (m_CurrentQueryInfo != null)
				{
					m_CurrentQueryInfo.ExecutionTime = DateTime.Now.Subtract (start);
					m_DBProcessingTime = m_DBProcessingTime.Add (m_CurrentQueryInfo.ExecutionTime);
				}
				Monitor.Exit (this);
			}
			return result;
		}

		public SIDBPagedReader GetSQLPagedReader (string query, int page, int pageSize)
		{
			return new SIDBPagedReader (this, query, page, pageSize);
		}

		public SIDBPagedReader GetSQLPagedReader (string query, int page)
		{
			return new SIDBPagedReader (this, query, page);
		}

		/// <summary>
		/// Doubles any closing bracket in the table name, so a]b becomes [a]]b]; a null name gives
		/// []. The filter is appended after WHERE exactly as given, and a NULL count yields 0.
		/// </summary>
		public int GetRowCount (string table, string filter)
		{
			string query = "SELECT COUNT(*) FROM [" + (table ?? string.Empty).Replace ("]", "]]") + "]";
			if (!string.IsNullOrEmpty (filter)) query += " WHERE " + filter;
			return GetDBScalarInteger (query, true);
		}

		public virtual object GetDBScalar (string query)
		{
			DateTime start = DateTime.Now;
			object result = null;
			try
			{
				Monitor.Enter (this);
				IDbCommand cmd = GetDBCommand (query);
				result = cmd.ExecuteScalar ();
				// Normalises a database NULL to a .NET null for the callers.
				if (result is DBNull) result = null;
			}
			catch (Exception e)
			{
				throw CreateException (e);
			}
			finally
			{
				if (m_CurrentQueryInfo != null)
				{
					m_CurrentQueryInfo.ExecutionTime = DateTime.Now.Subtract (start);
					m_DBProcessingTime = m_DBProcessingTime.Add (m_CurrentQueryInfo.ExecutionTime);
				}
				Monitor.Exit (this);
				if (m_DBTransaction == null) AutoClose ();
			}
			return result;
		}

		public int GetDBScalarInteger (string query)
		{
			return GetDBScalarInteger (query, false);
		}

		/// <summary>
		/// Unboxing requires the exact boxed type, so int, short and sbyte each get their own
		/// branch. Other values, such as a boxed long 7 or the string "42", go through ToString and
		/// StringFormat.TryParseInt. A null raises an SIException unless zeroIfNull is set.
		/// </summary>
		public int GetDBScalarInteger (string query, bool zeroIfNull)
		{
			object val = GetDBScalar (query);
			int result = 0;
			if (val == null || val is DBNull)
			{
				if (zeroIfNull) return 0;
				SIException.Raise (new GUIString ("NULL"));
			}
			else if (val is int)
				return (int)val;
			else if (val is short)
				return (short)val;
			else if (val is sbyte)
				return (sbyte)val;
			else if (StringFormat.TryParseInt (val.ToString (), out result))
				return result;
			else
				throw new InvalidCastException ("Invalid cast from: "+val.GetType());
			return 0;
		}

		/// <summary>
		/// Each row becomes a fresh array of FieldCount values with DBNull replaced by null. The
		/// finally block closes the reader even if reading fails.
		/// </summary>
		public List<object[]> GetReaderData (string query)
		{
			List<object[]> result = new List<object[]> ();
			IDataReader reader = null;
			try
			{
				reader = GetDataReader (query);
				while (reader.Read ())
				{
					object[] values = new object[reader.FieldCount];
					reader.GetValues (values);
					for (int i=0; i<reader.FieldCount; i++)
					{
						if (values[i] is DBNull)
							values [i] = null;
					}
					result.Add (values);
				}
			}
			finally
			{
				if (reader != null)
					reader.Close ();
			}
			return result;
		}

		/// <summary>
		/// The cache key is derived from the query text alone. On a miss (null) the query runs and
		/// its list is stored with the given dependency.
		/// </summary>
		public List<object[]> GetReaderData (string query, CacheDependency dependency)
		{
			string key = DBCache.Instance.GetQueryKey (query);
			object result = DBCache.Instance.Query (key);
			if (result == null)
			{
				result = GetReaderData (query);
				DBCache.Instance.Insert (key, result, dependency);
			}
			return (List<object[]>)result;
		}

		public List<T> GetReaderData<T> (string query) where T: IDataObject, new()
		{
			List<T> result = null;
			IDataReader reader = null;
			try
			{
				reader = GetDataReader (query);
				result = GetReaderData<T> (reader);
			}
			finally
			{
				if (reader != null)
					reader.Close ();
			}
			return result;
		}

		public List<T> GetReaderData<T>(string query, CacheDependency dependency) where T : IDataObject, new()
		{
			string key = DBCache.Instance.GetQueryKey(query);
			object result = DBCache.Instance.Query(key);
			if (result == null)
			{
				result = GetReaderData<T>(query);
				DBCache.Instance.Insert(key, result, dependency);
			}
			return (List<T>)result;
		}

		/// <summary>
		/// Builds each row as the concrete type R and returns the rows typed as T.
		/// </summary>
		public List<T> GetReaderData<T,R> (string query) where R: T, IDataObject, new()
		{
			List<T> result = null;
			IDataReader reader = null;
			try
			{
				reader = GetDataReader (query);
				result = GetReaderData<T,R> (reader);
			}
			finally
			{
				if (reader != null)
					reader.Close ();
			}
			return result;
		}


        [Obsolete]
        public System.Collections.ArrayList GetReaderData(string query, Type dbReaderClass)
		{
            System.Collections.ArrayList result = null;
			IDataReader reader = null;
			try
			{
				reader = GetDataReader (query);
				result = GetReaderData (reader, dbReaderClass);
			}
			finally
			{
				if (reader != null)
					reader.Close ();
			}
			return result;
		}

        [Obsolete]
        public System.Collections.ArrayList GetReaderData(string query, Type dbReaderClass, CacheDependency dependency)
		{
			string key = DBCache.Instance.GetQueryKey (query);
			object result = DBCache.Instance.Query(key);
			if (result == null)
			{
				result = GetReaderData(query, dbReaderClass);
				DBCache.Instance.Insert(key, result, dependency);
			}
            return (System.Collections.ArrayList)result;
        }

        /// <summary>
        /// Tries constructors in this order: one taking SIDB, one taking ISIDBProvider (both
        /// receive this), then a parameterless one called with no arguments. Unlike the generic
        /// overloads, this does not set DBProvider.
        /// </summary>
        [Obsolete]
        public System.Collections.ArrayList GetReaderData(IDataReader reader, Type dbReaderClass)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            object[] ctorParams = new object[] { this };
            ConstructorInfo info = dbReaderClass.GetConstructor(new Type[] { typeof(SIDB) });
            if (info == null)
                info = dbReaderClass.GetConstructor(new Type[] { typeof(ISIDBProvider) });
            if (info == null)
            {
                info = dbReaderClass.GetConstructor(Type.EmptyTypes);
                ctorParams = new object[] { };
            }
            if (info == null)
                SIException.Raise(new GUIString("Constructor for " + dbReaderClass + " not found"));
            IDataObject dbob;

            while (reader.Read())
            {
                dbob = (IDataObject)info.Invoke (ctorParams);
                dbob.Read(reader);
                result.Add(dbob);
            }

            return result;
        }

        public List<T> GetReaderData<T>(IDataReader reader) where T : IDataObject, new()
        {
            List<T> result = new List<T>();

            while (reader.Read())
            {
                // default(T) is non-null only for value types, so structs start from their zeroed
                // default, while reference types get a new instance for each row.
                T dbob = default(T) != null ? default(T) : new T();
                dbob.Read(reader);
                if (dbob is DBBaseObject) (dbob as DBBaseObject).DBProvider = m_Owner;
                result.Add(dbob);
            }

            return result;
        }

        public List<T> GetReaderData<T,R>(IDataReader reader) where R: T, IDataObject, new()
        {
            List<T> result = new List<T>();

            while (reader.Read())
            {
                R dbob = default(R) != null ? default(R) : new R();
                dbob.Read(reader);
                if (dbob is DBBaseObject) (dbob as DBBaseObject).DBProvider = m_Owner;
                result.Add(dbob);
            }

            return result;
        }

		/// <summary>
		/// Same conversion as GetReaderData(string), but the caller owns the reader and must close
		/// it.
		/// </summary>
		public List<object[]> GetReaderData (IDataReader reader)
		{
			List<object[]> result = new List<object[]> ();
			while (reader.Read ())
			{
				object[] values = new object[reader.FieldCount];
				reader.GetValues (values);
				for (int i=0; i<reader.FieldCount; i++)
				{
					if (values[i] is DBNull)
						values [i] = null;
				}
				result.Add (values);
			}
			return result;
		}


		public SIDB DB
		{
			get
			{
				return this;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes only the connection; an open transaction field is left as it is.
		/// </summary>
		public void Dispose()
		{
			if (m_DBConnection != null)
			{
				m_DBConnection.Dispose();
				m_DBConnection = null;
			}
		}

		#endregion
	}

	public class QueryExecutionInfo
	{
		/// <summary>
		/// Static, so changing it affects every instance; the default is 5 seconds.
		/// </summary>
		public static TimeSpan ExcessExecutionTimeThreshold = new TimeSpan (0, 0, 5);

		public readonly string Query;
		protected TimeSpan m_ExecutionTime;
		public TimeSpan ExecutionTime
		{
			get { return m_ExecutionTime; }
			// Logs each time a value above the threshold is set; for example, 6 s is logged. The
			// constructor goes through this setter, but its zero time never logs.
			set 
			{ 
				m_ExecutionTime = value;
				if (m_ExecutionTime.TotalSeconds > ExcessExecutionTimeThreshold.TotalSeconds)
				{
					CurrentApplication.Instance.EventLog.Log ("Excessive query execution: "+this, "db");
                }
			}
		}

		public QueryExecutionInfo (string query, TimeSpan time)
		{
            Query = query;
			ExecutionTime = time;
		}

		/// <summary>
		/// For example, "1250 ms; SELECT ...".
		/// </summary>
		public override string ToString ()
		{
			return ExecutionTime.TotalMilliseconds + " ms; " + Query;
		}
	}
}
