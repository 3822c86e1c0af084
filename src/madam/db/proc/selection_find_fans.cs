/*
 * Runs proc_selection_find_fans by building one EXEC statement from 13 positional arguments, and
 * returns its rows as SelectionFindFans objects through DB.GetReaderData. int.MinValue, NaN and
 * null each become SQL NULL, so callers pass them for a filter they leave unset.
 */
using System.Globalization;

using core.util;
using core.db;

using madam.selection;

namespace madam.db.proc
{
  public class selection_find_fans : DBBaseObject
	{
    public selection_find_fans(ISIDBProvider db) : base(db, "selection_find_fans") {}

    public System.Collections.Generic.List<result.SelectionFindFans>
      Execute(int lang, int productRange, double flow, double pressure, double power,  double voltage, double frequency,
      double weight, double sound, string enclosure, string insulation, string types, string options) {
      // Numbers are written in invariant format, so the decimal separator is always a dot.
      // Example: lang 1, productRange int.MinValue and flow 2.5 begin the text "EXEC
      // proc_selection_find_fans 1,NULL,2.5,". The argument order must match the procedure's
      // parameter list.
      string sql = "EXEC proc_selection_find_fans " +
        (lang == int.MinValue ? "NULL" : lang.ToString()) + "," +
        (productRange == int.MinValue ? "NULL" : productRange.ToString()) + "," +
        (double.IsNaN(flow) ? "NULL" : flow.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (double.IsNaN(pressure) ? "NULL" : pressure.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (double.IsNaN(power) ? "NULL" : power.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (double.IsNaN(voltage) ? "NULL" : voltage.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (double.IsNaN(frequency) ? "NULL" : frequency.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (double.IsNaN(weight) ? "NULL" : weight.ToString(NumberFormatInfo.InvariantInfo)) + "," + 
        (double.IsNaN(sound) ? "NULL" : sound.ToString(NumberFormatInfo.InvariantInfo)) + "," +
        (enclosure == null ? "NULL" : ToSqlQuote(enclosure)) + "," +
        (insulation == null ? "NULL" : ToSqlQuote(insulation)) + "," +
        (types == null ? "NULL" : ToSqlQuote(types)) + "," +
        (options == null ? "NULL" : ToSqlQuote(options)) + "";

      return DB.GetReaderData<result.SelectionFindFans>(sql);
    }
	}
}
