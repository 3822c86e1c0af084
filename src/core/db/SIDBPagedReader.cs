/*
 * Wraps the reader of a query run through SIDB so that Read yields only the rows of one requested
 * page, counting every row it passes. Rows before the page are skipped inside Read. The first row
 * past the page makes Read drain the rest, so RowCount ends as the total. The other IDataReader
 * members forward to the inner reader and so act on its current row.
 */
namespace core.db
{
	using System;
	using System.Data;

	public class SIDBPagedReader : IDataReader
	{
		public const int DEFAULT_RECORD_COUNT_PER_PAGE = 25;

		public int RowCount
		{
			get { return m_RowCount; }
		}

		public int PageCount
		{
			// Page of the latest row read, 1-based, and 1 before any row. With 25 per page, 0 rows
			// gives -1/25 + 1 = 1, because integer division truncates toward zero; 25 rows gives 1
			// and 26 gives 2.
			get { return (m_RowCount - 1) / m_RecordsPerPage + 1; }
		}

		public int Page
		{
			get { return m_Page; }
		}

		public int RecordsPerPage
		{
			get { return m_RecordsPerPage; }
		}
		
		protected int m_RowCount = 0;
		protected int m_PageCount = 0;
		protected int m_Page = 0;
		protected IDataReader m_Reader = null;	
		protected int m_RecordsPerPage = DEFAULT_RECORD_COUNT_PER_PAGE;
	
		// Constructor
		public SIDBPagedReader(SIDB db, string query, int nPage, int nPageSize)
		{
			// Only a size of zero is rejected, and the query runs here, so the inner reader is
			// open from construction until Close or Dispose.
			if (nPageSize == 0)
			{
				throw new Exception("RecordsPerPage has not been set");
			}
			m_RecordsPerPage = nPageSize;
			m_Page = nPage;
			m_Reader = db.GetDataReader(query);			
		}

		public SIDBPagedReader(SIDB db, string query, int nPage) : this(db, query, nPage, DEFAULT_RECORD_COUNT_PER_PAGE) {}

		public bool Read()
		{
			// Example, page 2 with 25 per page: the first call loops over rows 1 to 26 and returns
			// true on row 26. Later calls read one row each and return true through row 50. Row 51
			// makes PageCount 3, so the rest is drained and false is returned. A page past the end
			// drains inside the loop, and page 0 or less drains after the first row.
			bool bNewRead = false;
			while (PageCount < m_Page)
			{
				if (!ReadNextRecord()) {
					return false;
				}
				bNewRead = true;
			}
			// Skipped on the call that just reached the page in the loop, so the page's first row
			// is not passed over.
			if (!bNewRead)
			{
				if (!ReadNextRecord()) {
					return false;
				}
			}
			if (PageCount == m_Page) { return true; }
			else if (PageCount > m_Page)
			{ 
				while(ReadNextRecord()) {}				
			}
			else 
			{
				throw new Exception();
			}
			return false;
		}

		protected bool ReadNextRecord()
		{
			if (m_Reader.Read())
			{
				m_RowCount++;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// to make it possible to implement the Idatareader
		public void Close() { m_Reader.Close(); }
		public bool GetBoolean(int i) { return m_Reader.GetBoolean(i); }
		public short GetInt16(int i) { return m_Reader.GetInt16(i); }
		public int GetInt32(int i) { return m_Reader.GetInt32(i); }
		public string GetString(int i) { return m_Reader.GetString(i); }
		public DateTime GetDateTime(int i) { return m_Reader.GetDateTime(i); }
		public bool IsDBNull(int i) { return m_Reader.IsDBNull(i); }


    public IDataReader Reader { get { return m_Reader; } }
    public int RecordsAffected { get { return m_Reader.RecordsAffected; } }
    public bool IsClosed { get { return m_Reader.IsClosed; } }
    public bool NextResult() { return m_Reader.NextResult(); }
    public int Depth { get { return m_Reader.Depth; } }
    public DataTable GetSchemaTable() { return m_Reader.GetSchemaTable(); }
    public void Dispose() { m_Reader.Dispose(); }
    public object this[string name] { get { return m_Reader[name]; } }
    object IDataRecord.this[int i] { get { return m_Reader[i]; } }

    public object GetValue(int i) { return m_Reader.GetValue(i); }
    public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) {
      return m_Reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
    public byte GetByte(int i) { return m_Reader.GetByte(i); }
    public Type GetFieldType(int i) { return m_Reader.GetFieldType(i); }
    public decimal GetDecimal(int i) { return m_Reader.GetDecimal(i); }
    public int GetValues(object[] values) { return m_Reader.GetValues(values); }
    public string GetName(int i) { return m_Reader.GetName(i); }
    public int FieldCount { get { return m_Reader.FieldCount; } }
    public long GetInt64(int i) { return m_Reader.GetInt64(i); }
    public double GetDouble(int i) { return m_Reader.GetDouble(i); }
    public Guid GetGuid(int i) { return m_Reader.GetGuid(i); }
    public int GetOrdinal(string name) { return m_Reader.GetOrdinal(name); }
    public string GetDataTypeName(int i) { return m_Reader.GetDataTypeName(i); }
    public float GetFloat(int i) { return m_Reader.GetFloat(i); }
    public IDataReader GetData(int i) { return m_Reader.GetData(i); }
    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) {
      return m_Reader.GetChars(i, fieldoffset, buffer, bufferoffset, length); 
    }
    public char GetChar(int i) { return m_Reader.GetChar(i); }
	}
}
