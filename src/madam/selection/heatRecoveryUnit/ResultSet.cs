/*
 * Typed wrapper that returns SelectionResult objects by position, or by item and version through
 * the base id map, which is keyed version first.
 */
namespace madam.selection.heatRecoveryUnit {

	public class ResultSet : SelectionResultSet {
		public ResultSet(SelectionSet owner)
			: base(owner, ResultDescriptor.Descriptor) {
		}

		public SelectionResult this[int index] {
			get { return (SelectionResult)base[index]; }
		}

		public SelectionResult this[int itemId, int versionId] {
			get { return (SelectionResult)m_IdMap[versionId, itemId]; }
		}
	}
}
