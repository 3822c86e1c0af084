using System;
using System.Data;
using System.Globalization;

namespace core.db
{
	/// <summary>
	/// Base of the objects that stand for a table row or a stored procedure. It reaches the
	/// database through its provider and builds SQL literals for the generated table classes.
	/// </summary>
	public abstract class DBBaseObject : IDataObject, ISIDBProvider
	{
		/// <summary>
		/// Operation that Validate and the other hooks are called for.
		/// </summary>
		public enum ESqlOperationType
		{
			OP_INSERT,
			OP_UPDATE,
			OP_DELETE
		}

		protected string m_TableName;
		protected ISIDBProvider m_DBProvider = null;

		protected DBBaseObject(string table)
		{
			m_TableName = table;
		}

		protected DBBaseObject(ISIDBProvider provider, string table)
		{
			m_DBProvider = provider;
			m_TableName = table;
		}

		/// <summary>
		/// The provider this object reads and writes through. SIDB sets it on every object it
		/// reads.
		/// </summary>
		public ISIDBProvider DBProvider
		{
			get { return m_DBProvider; }
			set { m_DBProvider = value; }
		}

		/// <summary>
		/// The database of the provider; an object without a provider has none and throws.
		/// </summary>
		public SIDB DB
		{
			get { return m_DBProvider.DB; }
		}

		/// <summary>
		/// The connection belongs to the provider, which disposes it; the object holds nothing of
		/// its own.
		/// </summary>
		public void Dispose()
		{
		}

		public void Read(IDataReader reader)
		{
			Read(reader, 0);
		}

		/// <summary>
		/// Fills the fields from the reader's current row, the first column at startColumn.
		/// </summary>
		public virtual void Read(IDataReader reader, int startColumn)
		{
		}

		/// <summary>
		/// Runs the query and reads its first row into this object; false when there is no row.
		/// </summary>
		protected bool LoadOnSql(string sql)
		{
			IDataReader reader = null;
			try
			{
				reader = DB.GetDataReader(sql);
				if (!reader.Read())
					return false;
				Read(reader);
				return true;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Runs the query with the values as its parameters @p0, @p1, ... and reads its first row
		/// into this object; false when there is no row.
		/// </summary>
		protected bool LoadOnSql(string sql, params object[] values)
		{
			IDbCommand command = DB.DBConnection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
			{
				IDbDataParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@p" + i;
				parameter.Value = values[i];
				command.Parameters.Add(parameter);
			}
			using (IDataReader reader = command.ExecuteReader())
			{
				if (!reader.Read())
					return false;
				Read(reader);
				return true;
			}
		}

		/// <summary>
		/// The id that a new row of the table takes: one above the highest id in use.
		/// </summary>
		protected int NextId
		{
			get { return DB.GetDBScalarInteger("SELECT MAX([id]) FROM [" + m_TableName + "]", true) + 1; }
		}

		#region SQL literals

		public static string ToSql(int value)
		{
			return value.ToString(NumberFormatInfo.InvariantInfo);
		}

		public static string ToSql(short value)
		{
			return value.ToString(NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// NaN and infinities have no SQL literal and become NULL.
		/// </summary>
		public static string ToSql(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
				return "NULL";
			return value.ToString("R", NumberFormatInfo.InvariantInfo);
		}

		public static string ToSql(bool value)
		{
			return value ? "1" : "0";
		}

		public static string ToSql(string value)
		{
			return value == null ? "NULL" : ToSqlQuote(value);
		}

		/// <summary>
		/// The literal for a value as a reader gives it: a number in invariant form, otherwise the
		/// quoted text.
		/// </summary>
		public static string ToSql(object value)
		{
			if (value == null || value is DBNull)
				return "NULL";
			if (value is double)
				return ToSql((double)value);
			if (value is IFormattable)
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			return ToSqlQuote(value.ToString());
		}

		/// <summary>
		/// The text as a quoted SQL string, with each quote inside it doubled: O'Neil gives
		/// 'O''Neil'.
		/// </summary>
		public static string ToSqlQuote(string value)
		{
			return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
		}

		#endregion
	}
}
