namespace madam.selection.component.waterCoil
{
	/// <summary>
	/// Water temperatures a coil is calculated with when the caller gives none.
	/// </summary>
	public class WaterCoilDefinitions
	{
		private WaterCoilDefinitions()
		{
		}

		/// <summary>
		/// The usual heating water temperatures, hottest first.
		/// </summary>
		public static readonly WaterTempPairSet HeatingCoilTemperatures = new WaterTempPairSet
		{
			new WaterTempPair(80, 60),
			new WaterTempPair(70, 50),
			new WaterTempPair(60, 40),
		};
	}
}
