using core.system;

namespace madam.selection.component.filter {
	/// <summary>
	/// Filter of the extract air; the static constructor makes the instance, which registers it.
	/// </summary>
	[RequiresInitialization]
	public class ExhaustFilter: Filter {

		public override string Type => "exhaust filter";

		public override Component CreateComponent(int id,string code) {
			// Like the supply filter, dimensioned at the mean of initial and terminal drop.
			return new FilterData(id,code,0.5);
		}

		static ExhaustFilter() {
			new ExhaustFilter();
		}
		
		protected ExhaustFilter() {
		}

	}
}
