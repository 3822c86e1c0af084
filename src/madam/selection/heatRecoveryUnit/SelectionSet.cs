using madam.application;

namespace madam.selection.heatRecoveryUnit {
	/// <summary>
	/// A selection set.
	/// </summary>
	public class SelectionSet : madam.selection.SelectionSet {

		/// <summary>
		/// Creates a new selection set..
		/// </summary>
		/// <param name="applicationContext">The current application context.</param>
		public SelectionSet(IMadamApplicationContext applicationContext) : base(applicationContext) {
			// These replace the base input and result objects with heat recovery unit ones. The
			// typed Input and Results properties cast to them and would fail if the fields held
			// other types.
			m_Input = new Input(this);
			m_Results = new madam.selection.heatRecoveryUnit.ResultSet(this);
		}

		public new Input Input {
			get {
				return (Input)m_Input;
			}
		}

		public new ResultSet Results {
			get {
				return (ResultSet)m_Results;
			}
		}
		/// <summary>
		/// This always reports heat recovery units, whatever the input.
		/// </summary>
		public override global::db.table.SelectionType SelectionType {
			get {
				return global::db.table.SelectionType.HeatRecoveryUnits;
			}
		}

	}
}
