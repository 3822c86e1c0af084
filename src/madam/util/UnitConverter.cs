/*
 * Adds Fahrenheit handling to the SI converter: when a quantity's current unit is Fahrenheit,
 * values are converted by formula to and from the base unit, for example 100 becomes 212 and back.
 * Other units use the base class.
 */
using core.util;
using madam.db.table;

namespace madam.util
{
	public class UnitConverter : SIUnitConverter
	{
		private const int TemperatureFahrenheitUnitId = T_unit.ConstantId.FAHRENHEIT;

		public override double GetConverted( int quantityId, double number )
		{
			int curId = GetCurrentUnitId(quantityId);
			// number * 9 is evaluated first as a double, so the division is floating point, not
			// the integer 9/5 = 1.
			if( curId == TemperatureFahrenheitUnitId )
				return number * 9/5 + 32;

			return base.GetConverted (quantityId, number);
		}

		public override double GetInBaseUnit( int quantityId, double number )
		{
			int curId = GetCurrentUnitId(quantityId);
			if( curId == TemperatureFahrenheitUnitId )
				return (number - 32) * 5/9;

			return base.GetInBaseUnit (quantityId, number);
		}
	}
}
