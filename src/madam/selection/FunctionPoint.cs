using System;
using System.Globalization; 

namespace madam.selection
{
	/// <summary>
	/// Represents a point in a 2-dimensional function, where x is typically an operating point and y a calculation result.
	/// </summary>
	public struct FunctionPoint
	{
		/// <summary>
		/// NaN marks the empty point; since NaN never equals itself, compare with IsEmpty, not
		/// Equals.
		/// </summary>
		public readonly static FunctionPoint Empty = new FunctionPoint( double.NaN, double.NaN);
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="x">X-axis value</param>
		/// <param name="y">Y-axis value</param>
		public FunctionPoint( double x, double y)
		{
			X = x;
			Y = y;
		}
		
		/// <summary>
		/// X-axis value.
		/// The semantics is not defined in this struct because this struct is used for many different purposes.
		/// </summary>
		public readonly double X;

		/// <summary>
		/// Y-axis value.
		/// The semantics is not defined in this struct because this struct is used for many different purposes.
		/// </summary>
		public readonly double Y;
		
		/// <summary>
		/// Does the struct contain values?
		/// </summary>
		public bool IsEmpty { get { return double.IsNaN(X) || double.IsNaN( Y); } }

		/// <summary>
		/// Human readable string form of the struct.
		/// </summary>
		public override string ToString()
		{
			NumberFormatInfo f = NumberFormatInfo.InvariantInfo;

			// Invariant format, so a point such as (1.5, 2) always prints as "1.5,2" whatever the
			// culture.
			return String.Format( f, "{0},{1}", X, Y);
		}
		
		public override bool Equals(object obj)
		{
			// Null or another type is not equal; two Empty points are never equal because NaN
			// compares false.
			return( obj is FunctionPoint && X == ((FunctionPoint)obj).X && Y == ((FunctionPoint)obj).Y);
		}

		/// <summary>
		/// Euclidean distance; from (0,0) to (3,4) it is 5.
		/// </summary>
		public double Distance( FunctionPoint p) { return Math.Sqrt( Math.Pow( X - p.X, 2) + Math.Pow( Y - p.Y, 2)); }
	}
}
