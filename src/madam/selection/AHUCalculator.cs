/*
 * Calculates for a unit with two airflow directions, supply and exhaust, on top of
 * `FunctionCalculator`. The current direction is shared state, held both in `m_CalculatdDirection`
 * and in each setpoint's `CalculatedDirection`. The code switches it before indexing a setpoint so
 * that one `FunctionPointDataType` key reaches either direction's values. Most overrides run the
 * base method once per direction and end by setting supply again. `CalculateWorkPoint` stores the
 * input in `m_CurrentInput`, which `CalculateExhaustWorkpoint` reads, so `CalculateWorkPoint` must
 * run before `CalculateWorkpoints`.
 */
using System.Collections.Specialized;
using db.table;
using madam.db.table;

namespace madam.selection {
    public class AHUCalculator : FunctionCalculator {
        /// <summary>
        /// Set by `CalculateWorkPoint` and read by `CalculateExhaustWorkpoint`, which needs it for
        /// supply and exhaust flows.
        /// </summary>
        protected IAHUSetpoint m_CurrentInput;

        public AHUCalculator(T_function function) {
            m_CalculatdDirection = FunctionDirection.AhuSupply;
            SetFunction(function);
        }

        public AHUCalculator() {
            // Without a function, `SetFunction` must be called before any calculation that uses
            // `m_Function`.
            m_CalculatdDirection = FunctionDirection.AhuSupply;
        }

        /// <summary>
        /// Exhaust values are written to the input only when both "ex" and "ey" parse. For example,
        /// ex=1.2 and ey=150 set exhaust flow 1.2 and exhaust pressure 150. If either value is
        /// missing or fails to parse, nothing is written. The direction is set back to supply
        /// before the base call.
        /// </summary>
        public override ISetpoint MakeSetpoints(ISetpoint input, FunctionPointSource source,
            NameValueCollection customParams) {
            if (customParams != null) {
                double ex = 0;
                double ey = 0;
                if (core.util.StringFormat.TryParseDouble(customParams["ex"], out ex) &&
                    core.util.StringFormat.TryParseDouble(customParams["ey"], out ey)) {
                    (input as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuExhaust;
                    input[FunctionPointDataType.Flow] = ex;
                    input[FunctionPointDataType.Pressure] = ey;
                    (input as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
                }
            }
            return base.MakeSetpoints(input, source, customParams);
        }

        protected override void CalculateSoundLimitedData(ISetpoint input, ISetpoint result) {
            // The chained assignment runs right to left and sets the same direction on the result,
            // the input and the calculator, so the base call sees consistent state.
            m_CalculatdDirection =
                (input as IAHUSetpoint)
                .CalculatedDirection =
                (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
            base.CalculateSoundLimitedData(input, result);
            m_CalculatdDirection =
                (input as IAHUSetpoint)
                .CalculatedDirection =
                (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuExhaust;
            // The second run fills the exhaust sound data. The lines after it restore supply.
            base.CalculateSoundLimitedData(input, result);
            m_CalculatdDirection =
                (input as IAHUSetpoint)
                .CalculatedDirection =
                (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
        }

        public override void CalculateWorkPoint(ISetpoint input, ISetpoint result) {
            // Keeps the input for the exhaust calculation started from `CalculateWorkpoints`.
            m_CurrentInput = input as IAHUSetpoint;
            m_CalculatdDirection =
                (input as IAHUSetpoint)
                .CalculatedDirection =
                (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
            base.CalculateWorkPoint(input, result);
        }

        public override void CalculateWorkpoints(ISetpoint result) {
            // The exhaust point is derived first, before the base pass runs for supply and then
            // for exhaust.
            CalculateExhaustWorkpoint(result as IAHUSetpoint);

            m_CalculatdDirection = (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
            base.CalculateWorkpoints(result);

            m_CalculatdDirection = (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuExhaust;
            base.CalculateWorkpoints(result);

            m_CalculatdDirection = (result as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
        }

        public override void FindSetpoint(ISetpoint setpoint) {
            m_CalculatdDirection = (setpoint as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
            // The base search runs for supply, then for exhaust, and the direction returns to
            // supply.
            base.FindSetpoint(setpoint);

            m_CalculatdDirection = (setpoint as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuExhaust;
            base.FindSetpoint(setpoint);

            m_CalculatdDirection = (setpoint as IAHUSetpoint).CalculatedDirection = FunctionDirection.AhuSupply;
        }

        /// <summary>
        /// In stepless mode the exhaust point is solved directly. Otherwise each supply curve's
        /// flow is scaled by qExhaust/qSupply, and every scaled flow inside that exhaust curve's
        /// working range gives a system coefficient p(q)/q². The average coefficient k defines the
        /// exhaust point. For example, supply 2.0 and exhaust 1.5 give ratio 0.75. A supply curve
        /// at 2.0 maps to 1.5, and a pressure of 225 there gives k = 100, so p = 100·1.5² = 225.
        /// </summary>
        public void CalculateExhaustWorkpoint(IAHUSetpoint s) {
            s.CalculatedDirection = FunctionDirection.AhuSupply;
            var curves = s.Curves;

            m_CalculatdDirection = s.CalculatedDirection = FunctionDirection.AhuExhaust;
            if (m_Mode == CalculationMode.Stepless) {
                m_CurrentInput.CalculatedDirection = FunctionDirection.AhuExhaust;
                SolveWorkpoint(m_CurrentInput, s);
            }
            else {
                // The step-mode branch rebuilds the exhaust curve list from scratch.
                s.Curves.Clear();

                m_CurrentInput.CalculatedDirection = FunctionDirection.AhuSupply;
                double qSupply = m_CurrentInput[FunctionPointDataType.Flow];
                m_CurrentInput.CalculatedDirection = FunctionDirection.AhuExhaust;
                double qExhaust = m_CurrentInput[FunctionPointDataType.Flow];

                double ratio = qExhaust/qSupply;
                double q = 0.0, p = 0.0;

                var coeficients = new System.Collections.Generic.List<double>();
                SetpointCurveInfo curve = null;

                foreach (SetpointCurveInfo curveInfo in curves) {
                    curve = curveInfo;
                    T_function_curve fnCurve = m_Function.GetCurve(FunctionDirection.AhuExhaust, curve.curveId);
                    q = curve.q*ratio;
                    // Curves whose scaled flow falls outside the working range, or that have no
                    // pressure polynomial, add no coefficient.
                    if (q <= fnCurve.xmax_work && q >= fnCurve.xmin_work) {
                        T_function_polynomial staticPolynomial = fnCurve.GetPolynomial(PolyType.Pressure);
                        if (staticPolynomial != null) {
                            coeficients.Add(staticPolynomial.Calculate(q)/(q*q));
                        }
                    }
                }

                // If no coefficient was collected, the setpoint's flow stays unchanged and its
                // curve list stays empty.
                if (coeficients.Count > 0) {
                    double k = 0.0;
                    foreach (double c in coeficients) {
                        k += c;
                    }
                    k /= coeficients.Count;

                    q = qSupply*ratio;
                    p = k*q*q;

                    // `curve` is whichever curve the loop visited last, even if the range check
                    // skipped it.
                    T_function_curve workCurve = m_Function.GetCurve(FunctionDirection.AhuExhaust, curve.curveId);
                    T_function_polynomial workPolynomial = workCurve.GetPolynomial(PolyType.Pressure);

                    FunctionPoint fp = FunctionCalculator.Solve(m_Method, workPolynomial, q, p, false);
                    // Only the flow and one curve entry are written to the exhaust side.
                    s[FunctionPointDataType.Flow] = fp.X;
                    s.Curves.Add(new SetpointCurveInfo(curve.rate, curve.curveId, fp.X));
                }
            }
            // Only the stored input is set back to supply here. `s` and `m_CalculatdDirection`
            // stay on exhaust until the caller resets them.
            m_CurrentInput.CalculatedDirection = FunctionDirection.AhuSupply;
        }
    }
}
