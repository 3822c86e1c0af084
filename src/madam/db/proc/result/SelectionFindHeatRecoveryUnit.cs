/*
 * Holds one result row of the heat recovery unit selection procedure; Read copies the reader's
 * current row into the public fields by fixed column position.
 */
using System;
using System.Data;
using core;
using core.db;
using madam.selection;

namespace madam.db.proc.result
{
	/// <summary>
	/// Result for procedure selection_find_heat_recovery_unit 
	/// </summary>
	public class SelectionFindHeatRecoveryUnit : IDataObject, IPreSelectionData
	{
		/// <summary>Id</summary>
		public int item_id;
		/// <summary>Version</summary>
		public int version_id;
		/// <summary>Code</summary>
		public string item_number;
		/// <summary>Name</summary>
		public string name;
		/// <summary>voltage</summary>
		public double voltage;
		/// <summary>voltageText</summary>
		public string voltageText;
		/// <summary>"3N" in 3 phase like "3" and "3N"</summary>
		public string phase;
		/// <summary>"8+8" in unit, "105" and "105+105" in enthalpyWheel</summary>
		public string fan_motor_power;
		/// <summary>Kw</summary>
		public double electric_heating_power;
		/// <summary>kg</summary>
		public double weight;
		/// <summary>Fuse</summary>
		public string fuse;
		/// <summary>Heating type</summary>
		public int heatingType;
		/// <summary>Heating name</summary>
		public string heatingName;
		/// <summary>Control</summary>
		public bool electronic;

		/// <summary>
		/// Ordinals 0 to 13 must match the procedure's result columns in this order, and each typed
		/// getter needs the matching column type or the read fails.
		/// </summary>
		public void Read(System.Data.IDataReader reader)
		{
			// A NULL column leaves its field untouched, so on a new instance numbers stay 0 and
			// strings stay null, and a reused instance keeps the previous row's value.
			if (!reader.IsDBNull(0))item_id = reader.GetInt32(0);
			if (!reader.IsDBNull(1))version_id = reader.GetInt32(1);
			if (!reader.IsDBNull(2))item_number = reader.GetString(2);
			if (!reader.IsDBNull(3))name = reader.GetString(3);
			// GetDouble requires a floating-point column here and at weight and
			// electric_heating_power.
			if (!reader.IsDBNull(4))voltage = reader.GetDouble(4);
			if (!reader.IsDBNull(5))voltageText = reader.GetString(5);
			if (!reader.IsDBNull(6))phase = reader.GetString(6);
			if (!reader.IsDBNull(7))fan_motor_power = reader.GetString(7);
			if (!reader.IsDBNull(8))electric_heating_power = reader.GetDouble(8);
			if (!reader.IsDBNull(9))weight = reader.GetDouble(9);
			if (!reader.IsDBNull(10))fuse = reader.GetString(10);
			if (!reader.IsDBNull(11))heatingType = reader.GetInt32(11);
			if (!reader.IsDBNull(12))heatingName = reader.GetString(12);
			// A NULL control column leaves electronic false on a new instance.
			if (!reader.IsDBNull(13))electronic = reader.GetBoolean(13);
		}

	}
}
