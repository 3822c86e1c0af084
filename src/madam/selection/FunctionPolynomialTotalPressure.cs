using System;
using db.table;
using madam.db.table;

namespace madam.selection {
	/// <summary>
	/// A function polynomial for total pressure.
	/// Formula is FPressure + x2 * FVelocity * FVelocity
	/// </summary>
	public class FunctionPolynomialTotalPressure : T_function_polynomial {
		protected T_function_polynomial m_fPoly;
		/// <summary>
		/// Creates a new pressure loss polynomical function.
		/// </summary>
		/// <param name="curve"></param>
		public FunctionPolynomialTotalPressure(T_function_curve curve) : base(curve) {
			// The pressure polynomial is looked up before anything else, because ymax and
			// Calculate both read m_fPoly.
			m_fPoly = curve.GetPolynomial(PolyType.Pressure);
			m_Curve = curve;
			ymax = m_fPoly.ymax;
			type = PolyType.Totalpressure;
			if (curve.Function != null) {
				double diameter = curve.Function.GetDiameter(curve.direction);
				// This is the area of a circle with the given diameter (for example, d = 0.2 gives
				// about 0.0314).
				double area = Math.PI * Math.Pow(diameter / 2, 2);
				// A zero diameter gives zero area. In that case x2 keeps the value set by the base
				// constructor, so there is no division by zero.
				if (area != 0)
					x2 = 1.25 / (1000000 * Math.Pow(area, 2)) / 2;
			}
			// Only a curve with identifier 1 adds a cloned copy of itself to the function's
			// ExtraCurvesData. Both the polynomial and the curve are cloned, so the extra curve
			// does not share this instance.
			if (curve.identifier == 1 && curve.Function != null) {
				T_function_polynomial func = (T_function_polynomial)Clone();
				T_function_curve crv = (T_function_curve)curve.Clone();
				crv.AddPolynomial(func);
				curve.Function.ExtraCurvesData.Add(crv);
			}
		}
		/// <summary>
		/// Calculates the polinomial with the given x.
		/// </summary>
		/// <param name="x"></param>
		/// <returns>A double value.</returns>
		public override double Calculate(double x) {
			// Without a pressure polynomial the result is 0. A zero pressure polynomial also gives
			// 0, so the velocity term is never added on its own.
			if (m_fPoly != null)
				return m_fPoly.ZeroPolynomial ? 0 : m_fPoly.Calculate(x) + (x2 * x * x);
			else
				return 0;
		}
		/// <summary>
		/// True if the polynomial is zero.
		/// </summary>
		public override bool ZeroPolynomial {
			get {
				// A missing pressure polynomial counts as zero, which matches Calculate returning
				// 0.
				if (m_fPoly != null)
					return m_fPoly.ZeroPolynomial;
				else
					return true;
			}
		}
	}
}
