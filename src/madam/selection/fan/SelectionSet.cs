/*
 * Fan selection set. The constructor creates its input and two result sets, and the typed Input
 * and Results properties cast the base fields back to those types.
 */
using core;
using core.application;
using core.db;
using core.res;
using madam.application;
using madam.db;
using madam.selection.common;
using madam.selection.fan;
using madam.item;

namespace madam.selection.fan
{
    public class SelectionSet : madam.selection.SelectionSet
    {
        public SelectionSet(IMadamApplicationContext applicationContext)
            : base(applicationContext)
        {
            m_Input = new Input(this);
            m_Results = new ResultSet(this);
            m_Compared = new ResultSet(this);
        }

        public override bool HasComparison
        {
            get { return true; }
        }

        /// <summary>
        /// Hides the base property; the cast works because the constructor stored an Input in
        /// m_Input.
        /// </summary>
        public new Input Input
        {
            get { return (Input)m_Input; }
        }

        public new ResultSet Results
        {
            get { return (ResultSet)m_Results; }
        }

        public override global::db.table.SelectionType SelectionType
        {
            get { return global::db.table.SelectionType.Fans; }
        }
    }
}
