/*
 * Batch-loads function records for a set of item ids in one database round trip and indexes them
 * by item id and version id. Callers queue ids with AddItem, call LoadData once, then read results
 * through the two-key indexer. Reading before LoadData, or for an id that was not queued, gives
 * null. LoadData sends five SELECTs in one command and reads the result sets in order: functions,
 * curves, polynomials, acoustic data and item group links. It attaches each child to its parent by
 * id before asking each function to synchronize from the loaded data.
 */
using System.Data;
using System.Collections.Generic;
using core.db;
using core.util;
using core.system;

using madam.db.table;
using db.table;

namespace madam.selection.common {
	public class FunctionProvider {
		protected ISIDBProvider m_DBProvider = null;
		
		protected SeparatedStringBuilder m_IdList = null;

		protected Hashtree<int, int, T_function> m_Functions = null;

		public FunctionProvider(ISIDBProvider dbProvider) {
			m_DBProvider = dbProvider;
			m_IdList = new SeparatedStringBuilder(",");
			m_Functions = new Hashtree<int, int, T_function>();
		}

		/// <summary>
		/// Ids are joined with commas and placed directly into each IN list of the query, so an id
		/// added twice just appears twice in the list.
		/// </summary>
		public void AddItem(int id) {
			m_IdList.Append(id);
		}

		public void LoadData() {
			LoadData(true);
		}

		public void LoadData(bool maxCurveOnly) {
			// With no queued ids nothing is queried, since an empty IN () list is not valid SQL.
			if (m_IdList.Length == 0) return;

			string idlist=m_IdList.ToString();

			string q=@"SELECT f.*"+
					"FROM [function] f " +
					" WHERE f.[item_id] IN ("+idlist+");";

			q+="SELECT c.* " +
				"FROM [function_curve] c";

			// With maxCurveOnly set, only the curve with the highest identifier per function is
			// kept; for example, curves 1, 2 and 3 of one function leave only curve 3.
			if (maxCurveOnly) q+=" JOIN ( "+
							"	SELECT function_id, max(identifier) as identifier "+
							"	FROM function_curve "+
							"	GROUP BY function_id "+
							" ) cm ON cm.function_id=c.function_id AND cm.[identifier]=c.[identifier] ";

			q+=@" JOIN [function] f ON c.[function_id]=f.[id] "+
				" WHERE f.[item_id] IN ("+idlist+");";

			q+="SELECT p.* " +
				"FROM [function_polynomial] p " +
				" JOIN [function_curve] c ON p.[function_curve_id]=c.[id] ";

			if (maxCurveOnly) q+=" JOIN ( "+
							" 	SELECT function_id, max(identifier) as identifier "+
							" 	FROM function_curve "+
							" 	GROUP BY function_id "+
							" ) cm ON cm.function_id=c.function_id AND cm.[identifier]=c.[identifier] ";

			q+=@" JOIN [function] f ON c.[function_id]=f.[id] "+
				" WHERE f.[item_id] IN ("+idlist+");";

			q+="SELECT a.* " +
				"FROM [function_acoustic] a ";

			// Acoustic rows are filtered by the same highest curve identifier, matched against
			// their own identifier column.
			if (maxCurveOnly) q+=" JOIN ( "+
							" 	SELECT function_id, max(identifier) as identifier "+
							" 	FROM function_curve "+
							" 	GROUP BY function_id "+
							" ) cm ON cm.function_id=a.function_id AND cm.[identifier]=a.[identifier] ";

			q+=" JOIN [function] f ON a.[function_id]=f.[id] "+
				" WHERE f.[item_id] IN ("+idlist+");";

			q+="SELECT *  "+
				" FROM item_itemgroup" +
				" WHERE [item_id] IN ("+idlist+")";

			IDataReader dr=null;

			try {
				dr=m_DBProvider.DB.GetDataReader(q);

				List<T_function> functions=m_DBProvider.DB.GetReaderData<T_function>(dr);
				// The order of the NextResult calls must match the order in which the SELECTs were
				// appended, or rows are mapped to the wrong types.
				dr.NextResult();
				List<T_function_curve> curves=m_DBProvider.DB.GetReaderData<T_function_curve>(dr);
				dr.NextResult();
				List<T_function_polynomial> polynomials=m_DBProvider.DB.GetReaderData<T_function_polynomial>(dr);
				dr.NextResult();
				List<T_function_acoustic> acoustics=m_DBProvider.DB.GetReaderData<T_function_acoustic>(dr);
				dr.NextResult();
				List<_T_item_itemgroup> item_itemgroups=m_DBProvider.DB.GetReaderData<_T_item_itemgroup>(dr);


				Dictionary<int,T_function> functionsById=new Dictionary<int,T_function>();
				Dictionary<int,T_function_curve> curvesById=new Dictionary<int,T_function_curve>();

				// A later row with the same item and version overwrites an earlier one in
				// m_Functions, while functionsById keeps every row by its own id.
				foreach (T_function function in functions) {
					m_Functions[function.item_id,function.version_id]=function;
					functionsById[function.id]=function;
				}

				foreach (T_function_curve curve in curves) {
					// Child queries use the same item filter as the function query, so each parent
					// id is expected to be loaded already; a missing one throws
					// KeyNotFoundException.
					functionsById[curve.function_id].AddCurve(curve);
					curvesById[curve.id]=curve;
				}

				foreach (T_function_polynomial polynomial in polynomials) {
					curvesById[polynomial.function_curve_id].AddPolynomial(polynomial);
				}

				foreach (T_function_acoustic acoustic in acoustics) {
					functionsById[acoustic.function_id].AddAcoustic(acoustic);
				}

				foreach (_T_item_itemgroup item_itemgroup in item_itemgroups) {
					// Item group links can name an item and version that have no loaded function;
					// those links are skipped.
					var func = m_Functions[item_itemgroup.item_id,item_itemgroup.version_id];
					if (func != null)
						func.SetItemGroup(item_itemgroup.itemgroup_id);
				}

				// Synchronization runs last, once every curve, polynomial, acoustic record and
				// item group has been attached.
				foreach (T_function function in functions) {
					function.SynchronizeFromDBData();
				}

			}
			finally {
				// The reader is closed even when mapping fails, and the exception still
				// propagates.
				if (dr!=null) dr.Close();
			}
		}
		
		public T_function this[int itemId, int versionId] {
			get {
				return m_Functions[itemId,versionId];
			}
		}
	}
}
