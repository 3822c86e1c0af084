using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DalneZa
{
        /// <summary>
        /// Nominal (catalogue) data of a heat recovery unit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8), ExportW32] // Align == 8
        public struct NOMINAL_DATA
        {
			/// <summary>
			/// Supply voltage [V]
			/// </summary>
			[Description("Supply voltage [V]")]
			[ParameterDescription(Unit = "V")]
			public System.String Voltage;
			/// <summary>
			/// Supply frequency [Hz]
			/// </summary>
			[Description("Supply frequency [Hz]")]
			[ParameterDescription(Unit = "Hz")]
			public System.Double Frequency;
			/// <summary>
			/// Phases, e.g. "1" or "3N"
			/// </summary>
			[Description("Phases, e.g. \"1\" or \"3N\"")]
			public System.String Phase;
			/// <summary>
			/// Power of the electric heater [W]
			/// </summary>
			[Description("Power of the electric heater [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double HeatingPower;
			/// <summary>
			/// Fan motor power [W], e.g. "170+170" for supply and extract
			/// </summary>
			[Description("Fan motor power [W], e.g. \"170+170\" for supply and extract")]
			[ParameterDescription(Unit = "W")]
			public System.String FanMotorPower;
			/// <summary>
			/// Fuse of the unit [A]
			/// </summary>
			[Description("Fuse of the unit [A]")]
			[ParameterDescription(Unit = "A")]
			public System.String Fuse;
			/// <summary>
			/// Fuse of the electric heater [A]
			/// </summary>
			[Description("Fuse of the electric heater [A]")]
			[ParameterDescription(Unit = "A")]
			public System.String FuseHeater;
			/// <summary>
			/// Weight [kg]
			/// </summary>
			[Description("Weight [kg]")]
			[ParameterDescription(Unit = "kg")]
			public System.Double Weight;
			/// <summary>
			/// Heating; 0:none, 1:electric heater, 2:hot water coil
			/// </summary>
			[Description("Heating; 0:none, 1:electric heater, 2:hot water coil")]
			[ParameterDescription(Description = "0:none, 1:electric heater, 2:hot water coil")]
			public System.Int32 HeatingType;
			/// <summary>
			/// Error message when the call did not return ALL_OK
			/// </summary>
			[Description("Error message when the call did not return ALL_OK")]
			public System.String InnerErrorMessage;
        }
}
