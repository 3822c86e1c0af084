/*
 * Defines the "supply filter" Filter type, whose components are FilterData with a fixed 0.5; its
 * static constructor creates one instance when the type is first initialized.
 */
using System;

using core.db;
using core.system;
using db.table;
using global::db;

namespace madam.selection.component.filter {
	[RequiresInitialization]
	public class SupplyFilter: Filter {

		public override string Type => "supply filter";

		public override Component CreateComponent(int id,string code) {
			return new FilterData(id,code,0.5);
		}

		static SupplyFilter() {
			new SupplyFilter();
		}
		
		protected SupplyFilter() {
		}

	}
}
