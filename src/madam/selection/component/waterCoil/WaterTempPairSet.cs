using System.Collections.Generic;

namespace madam.selection.component.waterCoil
{
	/// <summary>
	/// Inlet and outlet temperature of the coil water, °C.
	/// </summary>
	public class WaterTempPair
	{
		public readonly double In;
		public readonly double Out;

		public WaterTempPair(double waterIn, double waterOut)
		{
			In = waterIn;
			Out = waterOut;
		}
	}

	/// <summary>
	/// Water temperature pairs a coil is calculated with, in the order they are tried.
	/// </summary>
	public class WaterTempPairSet : List<WaterTempPair>
	{
		public WaterTempPairSet()
		{
		}

		/// <summary>
		/// A set of the one pair.
		/// </summary>
		public WaterTempPairSet(double waterIn, double waterOut)
		{
			Add(new WaterTempPair(waterIn, waterOut));
		}
	}
}
