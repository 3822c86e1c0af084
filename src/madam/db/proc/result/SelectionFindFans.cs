/*
 * Holds one row of the fan selection procedure's result. Read fills the fields from the reader's
 * current row by column position. Calculate evaluates the row's curve as a polynomial of degree 20
 * whose coefficients are x0 to x20. The work range xmin_work to xmax_work is offered both as the
 * work bounds and as the plain x bounds, while both y bounds are reported as NaN.
 */
using System;
using System.Data;
using core.util;
using core.db;

using madam.selection;

namespace madam.db.proc.result
{
	public class SelectionFindFans : IDataObject, IFunction, IPreSelectionData
	{
		public int item_id;
		public int version_id;
		public string name;
		public double voltage;
		public string phase;
		public double frequency;
		public double weight;
		public string enclosure;
		public string insulation;
		public double power;
		public double current;
		public double rpm;
		public double sound_pressure_level;
		public double max_air_flow;
		public double xmin_work;
		public double xmax_work;
		/// <summary>
		/// x0 is the constant term and xN is the coefficient of x to the power N, up to x20.
		/// </summary>
		public double x0;
		public double x1;
		public double x2;
		public double x3;
		public double x4;
		public double x5;
		public double x6;
		public double x7;
		public double x8;
		public double x9;
		public double x10;
		public double x11;
		public double x12;
		public double x13;
		public double x14;
		public double x15;
		public double x16;
		public double x17;
		public double x18;
		public double x19;
		public double x20;
		public double supply_voltage;

    public void Read(IDataReader reader)
    {
      // Columns are taken by ordinal, so the procedure's select list must keep this order of 38
      // columns. A NULL column leaves its field untouched, which on a new object means 0 or null.
      if(!reader.IsDBNull(0)) item_id = reader.GetInt32(0);
      if(!reader.IsDBNull(1)) version_id = reader.GetInt32(1);
      if(!reader.IsDBNull(2)) name = reader.GetString(2);
      if(!reader.IsDBNull(3)) voltage = reader.GetDouble(3);
      if(!reader.IsDBNull(4)) phase = reader.GetString(4);
      if(!reader.IsDBNull(5)) frequency = reader.GetDouble(5);
      if(!reader.IsDBNull(6)) weight = reader.GetDouble(6);
      if(!reader.IsDBNull(7)) enclosure = reader.GetString(7);
      if(!reader.IsDBNull(8)) insulation = reader.GetString(8);
      if(!reader.IsDBNull(9)) power = reader.GetDouble(9);
      if(!reader.IsDBNull(10)) current = reader.GetDouble(10);
      if(!reader.IsDBNull(11)) rpm = reader.GetDouble(11);
      if(!reader.IsDBNull(12)) sound_pressure_level = reader.GetDouble(12);
      if(!reader.IsDBNull(13)) max_air_flow = reader.GetDouble(13);
      if(!reader.IsDBNull(14)) xmin_work = reader.GetDouble(14);
      if(!reader.IsDBNull(15)) xmax_work = reader.GetDouble(15);
      if(!reader.IsDBNull(16)) x0 = reader.GetDouble(16);
      if(!reader.IsDBNull(17)) x1 = reader.GetDouble(17);
      if(!reader.IsDBNull(18)) x2 = reader.GetDouble(18);
      if(!reader.IsDBNull(19)) x3 = reader.GetDouble(19);
      if(!reader.IsDBNull(20)) x4 = reader.GetDouble(20);
      if(!reader.IsDBNull(21)) x5 = reader.GetDouble(21);
      if(!reader.IsDBNull(22)) x6 = reader.GetDouble(22);
      if(!reader.IsDBNull(23)) x7 = reader.GetDouble(23);
      if(!reader.IsDBNull(24)) x8 = reader.GetDouble(24);
      if(!reader.IsDBNull(25)) x9 = reader.GetDouble(25);
      if(!reader.IsDBNull(26)) x10 = reader.GetDouble(26);
      if(!reader.IsDBNull(27)) x11 = reader.GetDouble(27);
      if(!reader.IsDBNull(28)) x12 = reader.GetDouble(28);
      if(!reader.IsDBNull(29)) x13 = reader.GetDouble(29);
      if(!reader.IsDBNull(30)) x14 = reader.GetDouble(30);
      if(!reader.IsDBNull(31)) x15 = reader.GetDouble(31);
      if(!reader.IsDBNull(32)) x16 = reader.GetDouble(32);
      if(!reader.IsDBNull(33)) x17 = reader.GetDouble(33);
      if(!reader.IsDBNull(34)) x18 = reader.GetDouble(34);
      if(!reader.IsDBNull(35)) x19 = reader.GetDouble(35);
      if(!reader.IsDBNull(36)) x20 = reader.GetDouble(36);
      if(!reader.IsDBNull(37)) supply_voltage = reader.GetDouble(37);
    }

    public double Calculate(double x) {
      // Sums each coefficient times the matching power of x, highest power first. Example: with x0
      // = 1, x1 = 2, x2 = 3 and every other coefficient 0, Calculate(2) gives 3·4 + 2·2 + 1 = 17.
      // A coefficient whose column was NULL stays 0 and adds nothing.
      double d = 0;

      d += x20 * Math.Pow(x, 20);
      d += x19 * Math.Pow(x, 19);
      d += x18 * Math.Pow(x, 18);
      d += x17 * Math.Pow(x, 17);
      d += x16 * Math.Pow(x, 16);
      d += x15 * Math.Pow(x, 15);
      d += x14 * Math.Pow(x, 14);
      d += x13 * Math.Pow(x, 13);
      d += x12 * Math.Pow(x, 12);
      d += x11 * Math.Pow(x, 11);
      d += x10 * Math.Pow(x, 10);
      d += x9 * Math.Pow(x, 9);
      d += x8 * Math.Pow(x, 8);
      d += x7 * Math.Pow(x, 7);
      d += x6 * Math.Pow(x, 6);
      d += x5 * Math.Pow(x, 5);
      d += x4 * Math.Pow(x, 4);
      d += x3 * Math.Pow(x, 3);
      d += x2 * Math.Pow(x, 2);
      d += x1 * x;
      d += x0;

      return d;
    }

    public double xMinWork { get { return xmin_work; } }
    public double xMaxWork { get { return xmax_work; } }
    public double xMin { get { return xmin_work; } }
    public double xMax { get { return xmax_work; } }

    /// <summary>
    /// NaN marks the y range as not given; every ordered comparison against NaN is false.
    /// </summary>
    public double yMin { get { return double.NaN; } }
    public double yMax { get { return double.NaN; } }
  }
}
