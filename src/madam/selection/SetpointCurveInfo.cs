namespace madam.selection
{
	using System;
	using madam.db.table;

	/// <summary>
	/// This class holds information on a curve you are using in your selection
	/// </summary>
	public class SetpointCurveInfo : ICloneable
	{
		/// <summary>
		/// Share of this curve in the setpoint when the setpoint lies between two curves.
		/// </summary>
		public double rate = 1;
		
		/// <summary>
		/// Curve identifier for the curve you are using.
		/// </summary>
		public int curveId;
		/// <summary>
		/// Flow actually calculated for the setpoint calculations. Used to calculate other values e.g. sound.
		/// </summary>
		public double q;
		/// <summary>
		/// Set when the curve is a boundary variant of a step; null means the plain curve for
		/// curveId.
		/// </summary>
		public FunctionBoundary? boundary;

		public SetpointCurveInfo(double rate, int curveId, double q) : this(rate, curveId, q, null)
		{}
		public SetpointCurveInfo(double rate, int curveId, double q, FunctionBoundary? boundary)
		{
			this.rate = rate;
			this.curveId = curveId;
			this.q = q;
			this.boundary = boundary;
		}

		public object Clone()
		{
			// The boundary is a nullable value type, so the clone shares no state with this
			// instance.
			return new SetpointCurveInfo(this.rate, this.curveId, this.q, this.boundary);
		}
	}
}
