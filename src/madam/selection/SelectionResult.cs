/*
 * Base for one row of a selection result. `m_Data` holds cell values by column index, and the
 * typed getters turn a null cell into 0, NaN or an empty string. Match index, item id, version id
 * and the owning set sit beside the cells. By default a row reports no warning columns.
 */
using System;
using System.Collections.Generic;
using db.table;
using madam.application;
using madam.selection.fan;
using core.res;

namespace madam.selection {
	public abstract class SelectionResult {
		internal SelectionResultSet m_Set;
		public double match_index;
		public int itemId;
		public int versionId;

		protected object[] m_Data;

		public SelectionResultSet ResultSet {
			get { return m_Set; }
		}

		public object[] Data {
			get { return m_Data; }
		}

		public int GetInt(int index) {
			// Unboxing requires the cell to hold exactly an Int32, so a boxed double throws.
			return m_Data[index] != null ? (Int32)m_Data[index] : 0;
		}

		public double GetDouble(int index) {
			return m_Data[index] != null ? (Double)m_Data[index] : Double.NaN;
		}

		public string GetString(int index) {
			return m_Data[index] != null ? (String)m_Data[index] : string.Empty;
		}
	
		public virtual ICollection<int> GetWarningColumns() {
			return new int[0];
		}

		public virtual IGUIText GetWarning(int columnIndex) {
			return GUIResourceString.Empty;
		}

	}
}
