using System;
using System.Data;
using core.db;
using db.table;
using madam.selection;

namespace madam.db.table
{
	/// <summary>
	/// One polynomial of a fan curve, table function_polynomial: y = x0 + x1*q + ... + x5*q^5,
	/// with the flow q in l/s. The type says what y is (pressure in Pa, power in W, speed in rpm,
	/// ...); ymin and ymax bracket its values.
	/// </summary>
	public class T_function_polynomial : DBBaseObject, IFunction, ICloneable
	{
		public int id;
		public int function_curve_id;
		public PolyType type;
		public double x0;
		public double x1;
		public double x2;
		public double x3;
		public double x4;
		public double x5;
		public double ymin;
		public double ymax;

		protected T_function_curve m_Curve = null;
		protected bool m_ZeroPolynomial = false;

		public T_function_polynomial() : base("function_polynomial")
		{
		}

		public T_function_polynomial(ISIDBProvider provider) : base(provider, "function_polynomial")
		{
		}

		/// <summary>
		/// A polynomial of the curve, which is also its provider.
		/// </summary>
		public T_function_polynomial(T_function_curve curve) : base(curve, "function_polynomial")
		{
			m_Curve = curve;
		}

		/// <summary>
		/// The curve the polynomial belongs to; its working range is the polynomial's.
		/// </summary>
		public T_function_curve Curve
		{
			get { return m_Curve; }
			set { m_Curve = value; }
		}

		/// <summary>
		/// Columns are read by position in the order id, function_curve_id, type, x0 to x5, ymin,
		/// ymax.
		/// </summary>
		public override void Read(IDataReader reader, int startColumn)
		{
			id = reader.GetInt32(startColumn);
			function_curve_id = reader.GetInt32(startColumn + 1);
			type = (PolyType)reader.GetInt16(startColumn + 2);
			x0 = reader.GetDouble(startColumn + 3);
			x1 = reader.GetDouble(startColumn + 4);
			x2 = reader.GetDouble(startColumn + 5);
			x3 = reader.GetDouble(startColumn + 6);
			x4 = reader.GetDouble(startColumn + 7);
			x5 = reader.GetDouble(startColumn + 8);
			ymin = reader.GetDouble(startColumn + 9);
			ymax = reader.GetDouble(startColumn + 10);
		}

		public virtual double Calculate(double x)
		{
			return x0 + x * (x1 + x * (x2 + x * (x3 + x * (x4 + x * x5))));
		}

		/// <summary>
		/// True when CheckZeroPolynomial found no coefficient; such a polynomial holds no data.
		/// </summary>
		public virtual bool ZeroPolynomial
		{
			get { return m_ZeroPolynomial; }
		}

		/// <summary>
		/// Checks whether all coefficients are zero; ZeroPolynomial tells the result.
		/// </summary>
		public void CheckZeroPolynomial()
		{
			m_ZeroPolynomial = x0 == 0 && x1 == 0 && x2 == 0 && x3 == 0 && x4 == 0 && x5 == 0;
		}

		/// <summary>
		/// A shallow copy, which keeps the curve.
		/// </summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		#region IFunction Members

		public double xMinWork { get { return m_Curve.xmin_work; } }

		public double xMaxWork { get { return m_Curve.xmax_work; } }

		public double xMin { get { return m_Curve.xmin; } }

		public double xMax { get { return m_Curve.xmax; } }

		public double yMin { get { return ymin; } }

		public double yMax { get { return ymax; } }

		#endregion
	}
}
