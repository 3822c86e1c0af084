/*
 * Describes a tabular report: an ordered column collection, the pages that show subsets of those
 * columns, and optional display-order moves. ColumnsDisplayIndices applies the moves to a copy of
 * the columns each time it is read, so Columns itself keeps its order.
 */
using System;
using System.Collections.Generic;

namespace madam.item
{
    public class ReportDescriptor
    {
        public readonly ReportColumnCollection Columns;
        public readonly List<ReportPage> Pages;

        protected Dictionary<ReportColumn, ReportColumn> m_IndexRemapping = new Dictionary<ReportColumn, ReportColumn>();

        public ReportDescriptor()
        {
            Columns = new ReportColumnCollection();
            Pages = new List<ReportPage>();
        }

        /// <summary>
        /// Moves the display position of a column to the position of another column
        /// </summary>
        public void RemapColumnDisplayIndex(ReportColumn remappedColumn, ReportColumn afterRemapped)
        {
            // Calling this again for the same column replaces its earlier target.
            m_IndexRemapping[remappedColumn] = afterRemapped;
        }

        public int[] ColumnsDisplayIndices
        {
            get
            {
                int[] retval = new int[Columns.Count];
                ReportColumnCollection ordered = new ReportColumnCollection();
                ordered.AddRange(Columns);

                int index = 0;
                ReportColumn target;
                // Moves are applied in the dictionary's enumeration order. The target index is
                // taken before the move, so a column from earlier in the list lands just after its
                // target and one from later lands just before it. For A,B,C,D with D moved to B: B
                // is at 1, removing D gives A,B,C, and inserting D at 1 gives A,D,B,C.
                foreach (ReportColumn remapped in m_IndexRemapping.Keys)
                {
                    target = m_IndexRemapping[remapped];
                    index = ordered.IndexOf(target);
                    ordered.Remove(remapped);
                    ordered.Insert(index, remapped);
                }

                for (index = 0; index < Columns.Count; index++)
                {
                    // The result maps each display position to an original column index: for
                    // A,D,B,C it is [0,3,1,2].
                    retval[ordered.IndexOf(Columns[index])] = index;
                }
                return retval;
            }
        }
    }
}
