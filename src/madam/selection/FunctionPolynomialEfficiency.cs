/*
 * Builds an efficiency curve from the pressure and power polynomials of the same curve. It samples
 * that curve in the constructor to find ymax.
 */
using System;
using madam.application;
using madam.db;
using madam.db.table;

namespace madam.selection
{
    public class FunctionPolynomialEfficiency : T_function_polynomial
    {
        protected T_function_polynomial m_fPoly;
        protected T_function_polynomial m_pPoly;

        public FunctionPolynomialEfficiency(T_function_curve curve) : base(curve)
        {
            m_fPoly = curve.GetPolynomial(global::db.table.PolyType.Pressure);
            m_pPoly = curve.GetPolynomial(global::db.table.PolyType.Power);
            m_Curve = curve;

            // Eleven evenly spaced samples from xmin to xmax; for example, 0 to 1000 gives steps
            // of 100. Calculate needs both polynomials, so they must be assigned first.
            for (int i = 0; i <= 10; i++)
            {
                ymax = System.Math.Max(ymax, Calculate(curve.xmin + i * (curve.xmax - curve.xmin) / 10.0));
            }

            type = global::db.table.PolyType.Efficiency;
        }


        /// <param name="x">x coordinate of the point</param>
        /// <returns>the y coordinate of the point</returns>
        public override double Calculate(double x)
        {
            // Pressure times x/1000, divided by power, times 100; for example, pressure 400, x
            // 1000 and power 800 give 50. It returns 0 when either polynomial is missing or zero.
            if (m_fPoly != null && m_pPoly != null)
                return (m_fPoly.ZeroPolynomial || m_pPoly.ZeroPolynomial) ? 0.0 : ((m_fPoly.Calculate(x) * (x / 1000.0)) / m_pPoly.Calculate(x)) * 100;
            else
                return 0.0;
        }

        /// <returns>whether the polynomial is zero (empty)</returns>
        public override bool ZeroPolynomial
        {
            get
            {
                if (m_fPoly != null && m_pPoly != null)
                    return m_fPoly.ZeroPolynomial || m_pPoly.ZeroPolynomial;
                else
                    return true;
            }
        }
    }
}
