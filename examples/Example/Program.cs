using System;
using DalneZa;
using DalneZa.heatRecoveryUnit;

namespace Example
{
	/// <summary>
	/// Calls the library's entry points as a caller of the DLL does and prints what comes back.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			Console.WriteLine("Library version: " + Selection.GetVersion());

			DB_INFO info = new DB_INFO();
			int code = Selection.GetDBinfo(ref info);
			Console.WriteLine("DataBaseInfo: " + code + ", guid " + info.Guid + ", made " + info.Timestamp);

			Console.WriteLine("Items: " + string.Join(", ", Helpers.ItemNumbers()));
			Console.WriteLine("ItemID(\"HRU-500\", 2) = " + Helpers.ItemID("HRU-500", 2));
			Console.WriteLine("ItemID(\"HRU-500\", 7) = " + Helpers.ItemID("HRU-500", 7));
			Console.WriteLine("ItemID(\"4853\") = " + Helpers.ItemID("4853"));
			Console.WriteLine("VersionID(105) = " + Helpers.VersionID(105));
			Console.WriteLine("Error codes:");
			Helpers.PrintErrorCodes();

			NOMINAL_DATA nominal = new NOMINAL_DATA();
			code = SelectionAlgorithm.GetHeatRecoveryUnitNominalData("4853", 0, ref nominal);
			Console.WriteLine("HeatRecoveryUnitNominalData(\"4853\"): " + code + ", " + nominal.Voltage + " V, " + nominal.Frequency
				+ " Hz, phase " + nominal.Phase + ", heater " + nominal.HeatingPower + " W, fans " + nominal.FanMotorPower
				+ " W, fuse " + nominal.Fuse + " A, heater fuse " + nominal.FuseHeater + " A, " + nominal.Weight
				+ " kg, heating type " + nominal.HeatingType);

			HRU_INPUT input = new HRU_INPUT();
			HRU_INPUT.Init(ref input);
			input.ItemNumber = "4853";
			input.AirflowSupply = 300;
			input.AirflowExtract = 300;
			input.AirPressureSupply = 150;
			input.AirPressureExtract = 150;
			input.SoundWeightingFilter = 1;
			input.AirTemperatureWinterFresh = -10;
			input.AirRelativeHumidityWinterFresh = 80;
			input.AirTemperatureWinterExtract = 22;
			input.AirRelativeHumidityWinterExtract = 30;
			SelectionAlgorithm.PrintHRU_INPUT(ref input);
			HRU_OUTPUT output = new HRU_OUTPUT();
			code = SelectionAlgorithm.GetHeatRecoveryUnit(input, ref output);
			Console.WriteLine("HeatRecoveryUnitWorkingPointData(\"4853\", 300 l/s, 150 Pa): " + code);
			SelectionAlgorithm.PrintHRU_OUTPUT(ref output);
		}
	}
}
