/*
 * Abstract base for a selection that holds the application context and exposes the input, the
 * result set and the compared result set. Only the context is set here, so the other three stay
 * null until a subclass assigns them.
 */
using System.Data.SqlClient;

using madam.application;
using madam.db;

namespace madam.selection
{
	public abstract class SelectionSet
	{
    protected SelectionInput m_Input;
    protected SelectionResultSet m_Results;
    protected SelectionResultSet m_Compared;
    protected IMadamApplicationContext m_ApplicationContext;

    public SelectionSet(IMadamApplicationContext applicationContext)
    {
      m_ApplicationContext = applicationContext;
    }

    public IMadamApplicationContext ApplicationContext { get { return m_ApplicationContext; } }
    public SelectionInput Input { get { return m_Input; } }
    public SelectionResultSet Results { get { return m_Results; } }
    public SelectionResultSet Compared { get { return m_Compared; } }

    public abstract global::db.table.SelectionType SelectionType { get; }

    /// <summary>
    /// False unless a subclass overrides it.
    /// </summary>
    public virtual bool HasComparison { get { return false; } }
	}
}
