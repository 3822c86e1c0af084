/*
 * Builds an EXEC statement for the heat recovery unit selection procedure from four positional
 * arguments and returns every result row read into a SelectionFindHeatRecoveryUnit.
 */
using System.Collections.Generic;
using core.db;
using madam.db.proc.result;
using madam.db.proc;

namespace madam.db.proc
{
	/// <summary>
	/// SQL procedure "selection_find_heat_recovery_unit"
	/// </summary>
	public class selection_find_heat_recovery_unit : DBBaseObject
	{
		/// <summary>Initialize.</summary>
		/// <param name="db">Database connection</param> 
		public selection_find_heat_recovery_unit(ISIDBProvider db)
			: base(db, "selection_find_heat_recovery_unit") 
		{
		}

		/// <summary>Execute procedure selection_find_heat_recovery_unit.</summary>
		/// <returns>Procedure results</returns>
		public List<SelectionFindHeatRecoveryUnit> Execute(int lang, int productRange, string exchanger, string mount)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("EXEC proc_selection_find_heat_recovery_unit ");
			// int.MinValue means no value and is sent as NULL; lang 2 with productRange
			// int.MinValue gives "... 2,NULL,...".
			sb.Append( lang == int.MinValue ? "NULL" : lang.ToString() );
			sb.Append( "," );
			sb.Append( productRange == int.MinValue ? "NULL" : productRange.ToString() );
			sb.Append( "," );
			// A null string becomes NULL; any other string, empty included, goes through
			// ToSqlQuote.
			sb.Append( exchanger == null ? "NULL" : ToSqlQuote(exchanger) );
			sb.Append( "," );
			sb.Append( mount == null ? "NULL" : ToSqlQuote(mount) );
			// Arguments are passed by position, so their order must match the procedure's
			// parameters.
			return DB.GetReaderData<SelectionFindHeatRecoveryUnit>( sb.ToString() );
			
		}

	}

}
