using madam.db.table;

namespace madam.selection.fan
{
	/// <summary>
	/// Physical quantities of the fan report columns.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Each value is the quantity's id in the quantity table.
		/// </summary>
		public enum Type
		{
			Airflow = T_quantity.ConstantId.AirFlow,
			Current = T_quantity.ConstantId.Current,
			Power = T_quantity.ConstantId.Power,
			Pressure = T_quantity.ConstantId.AirPressure,
			Speed = T_quantity.ConstantId.Revolutions,
			Voltage = T_quantity.ConstantId.Voltage,
			SoundPressure = T_quantity.ConstantId.SoundPowerLevel,
			Weight = T_quantity.ConstantId.Weight,
			SFP = T_quantity.ConstantId.Sfp,
			Pct = T_quantity.ConstantId.Percent,
		}
	}
}
