using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using madam.selection.component.heatExchanger;

namespace DalneZa
{
        /// <summary>
        /// Work point of a heat recovery unit with its components. Description of parameters is
        /// available from intellisense.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8), ExportW32] // Align == 8
        public struct HRU_OUTPUT
        {
			/// <summary>
			/// Work point air flow for supply [l/s]
			/// </summary>
			[Description("Work point air flow for supply [l/s]")]
			[ParameterDescription(Unit = "l/s")]
			public System.Double AirflowSupply;
			/// <summary>
			/// Work point air flow for extract [l/s]
			/// </summary>
			[Description("Work point air flow for extract [l/s]")]
			[ParameterDescription(Unit = "l/s")]
			public System.Double AirflowExtract;
			/// <summary>
			/// Work point air pressure for supply, with clean filters when compensated [Pa]
			/// </summary>
			[Description("Work point air pressure for supply, with clean filters when compensated [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double AirPressureSupply;
			/// <summary>
			/// Work point air pressure for extract, with clean filters when compensated [Pa]
			/// </summary>
			[Description("Work point air pressure for extract, with clean filters when compensated [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double AirPressureExtract;
			/// <summary>
			/// Work point air pressure for supply with dimensioning filter pressure drop [Pa]
			/// </summary>
			[Description("Work point air pressure for supply with dimensioning filter pressure drop [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double AirPressureSupplyCompensated;
			/// <summary>
			/// Work point air pressure for extract with dimensioning filter pressure drop [Pa]
			/// </summary>
			[Description("Work point air pressure for extract with dimensioning filter pressure drop [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double AirPressureExtractCompensated;
			/// <summary>
			/// True when the pressures are compensated for the filter pressure drop
			/// </summary>
			[Description("True when the pressures are compensated for the filter pressure drop")]
			public System.Boolean IsPressureCompensated;
			/// <summary>
			/// Specific fan power [kW/(m³/s)]
			/// </summary>
			[Description("Specific fan power [kW/(m³/s)]")]
			[ParameterDescription(Unit = "kW/(m³/s)")]
			public System.Double SFP;
			/// <summary>
			/// Specific fan power with clean filters [kW/(m³/s)]
			/// </summary>
			[Description("Specific fan power with clean filters [kW/(m³/s)]")]
			[ParameterDescription(Unit = "kW/(m³/s)")]
			public System.Double SFPCleanFilters;
			/// <summary>
			/// Motor input power for supply [W]
			/// </summary>
			[Description("Motor input power for supply [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double MotorInputPowerSupply;
			/// <summary>
			/// Motor input power for extract [W]
			/// </summary>
			[Description("Motor input power for extract [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double MotorInputPowerExtract;
			/// <summary>
			/// Motor input power with frequency converter for supply [W]
			/// </summary>
			[Description("Motor input power with frequency converter for supply [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double MotorInputPowerFCSupply;
			/// <summary>
			/// Motor input power with frequency converter for extract [W]
			/// </summary>
			[Description("Motor input power with frequency converter for extract [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double MotorInputPowerFCExtract;
			/// <summary>
			/// Fan speed for supply [rpm]
			/// </summary>
			[Description("Fan speed for supply [rpm]")]
			[ParameterDescription(Unit = "rpm")]
			public System.Double FanSpeedSupply;
			/// <summary>
			/// Fan speed for extract [rpm]
			/// </summary>
			[Description("Fan speed for extract [rpm]")]
			[ParameterDescription(Unit = "rpm")]
			public System.Double FanSpeedExtract;
			/// <summary>
			/// Fan pressure for supply: work point, casing, clean filter, coil and exchanger [Pa]
			/// </summary>
			[Description("Fan pressure for supply: work point, casing, clean filter, coil and exchanger [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FanStaticPressureSupply;
			/// <summary>
			/// Fan pressure for extract: work point, casing, clean filter and exchanger [Pa]
			/// </summary>
			[Description("Fan pressure for extract: work point, casing, clean filter and exchanger [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FanStaticPressureExtract;
			/// <summary>
			/// Fan efficiency for supply [%]
			/// </summary>
			[Description("Fan efficiency for supply [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double FanEfficiencySupply;
			/// <summary>
			/// Fan efficiency for extract [%]
			/// </summary>
			[Description("Fan efficiency for extract [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double FanEfficiencyExtract;
			/// <summary>
			/// Pressure drop of the casing for supply [Pa]
			/// </summary>
			[Description("Pressure drop of the casing for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double CasingPressureDrop;
			/// <summary>
			/// Error code of the filter calculation (ComponentErrorCode)
			/// </summary>
			[Description("Error code of the filter calculation (ComponentErrorCode)")]
			public System.Int32 FilterErrorCode;
			/// <summary>
			/// Filter size for supply (width x height) [mm]
			/// </summary>
			[Description("Filter size for supply (width x height) [mm]")]
			[ParameterDescription(Unit = "mm")]
			public System.String FilterSizeSupply;
			/// <summary>
			/// Filter size for extract (width x height) [mm]
			/// </summary>
			[Description("Filter size for extract (width x height) [mm]")]
			[ParameterDescription(Unit = "mm")]
			public System.String FilterSizeExtract;
			/// <summary>
			/// Filter length for supply [mm]
			/// </summary>
			[Description("Filter length for supply [mm]")]
			[ParameterDescription(Unit = "mm")]
			public System.Double FilterLengthSupply;
			/// <summary>
			/// Filter length for extract [mm]
			/// </summary>
			[Description("Filter length for extract [mm]")]
			[ParameterDescription(Unit = "mm")]
			public System.Double FilterLengthExtract;
			/// <summary>
			/// Initial (clean) filter pressure drop for supply [Pa]
			/// </summary>
			[Description("Initial (clean) filter pressure drop for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterInitialPressureDropSupply;
			/// <summary>
			/// Initial (clean) filter pressure drop for extract [Pa]
			/// </summary>
			[Description("Initial (clean) filter pressure drop for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterInitialPressureDropExtract;
			/// <summary>
			/// Dimensioning filter pressure drop for supply [Pa]
			/// </summary>
			[Description("Dimensioning filter pressure drop for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterDimensioningPressureDropSupply;
			/// <summary>
			/// Dimensioning filter pressure drop for extract [Pa]
			/// </summary>
			[Description("Dimensioning filter pressure drop for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterDimensioningPressureDropExtract;
			/// <summary>
			/// Terminal filter pressure drop for supply [Pa]
			/// </summary>
			[Description("Terminal filter pressure drop for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterTerminalPressureDropSupply;
			/// <summary>
			/// Terminal filter pressure drop for extract [Pa]
			/// </summary>
			[Description("Terminal filter pressure drop for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double FilterTerminalPressureDropExtract;
			/// <summary>
			/// Face velocity of the supply filter [m/s]
			/// </summary>
			[Description("Face velocity of the supply filter [m/s]")]
			[ParameterDescription(Unit = "m/s")]
			public System.Double FaceVelocitySupply;
			/// <summary>
			/// Face velocity of the extract filter [m/s]
			/// </summary>
			[Description("Face velocity of the extract filter [m/s]")]
			[ParameterDescription(Unit = "m/s")]
			public System.Double FaceVelocityExtract;
			/// <summary>
			/// Error code of the heat exchanger calculation (ComponentErrorCode)
			/// </summary>
			[Description("Error code of the heat exchanger calculation (ComponentErrorCode)")]
			public System.Int32 ExchangerErrorCode;
			/// <summary>
			/// Type of the heat exchanger
			/// </summary>
			[Description("Type of the heat exchanger")]
			public ExchangerType ExchangerType;
			/// <summary>
			/// Winter calculation, temperature efficiency of the exchanger [%]
			/// </summary>
			[Description("Winter calculation, temperature efficiency of the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerRecoveryEfficiencyWinter;
			/// <summary>
			/// Winter calculation, temperature efficiency of the exchanger by EN 308 [%]
			/// </summary>
			[Description("Winter calculation, temperature efficiency of the exchanger by EN 308 [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerRecoveryEfficiencyEN308Winter;
			/// <summary>
			/// Winter calculation, supply air temperature after the exchanger [°C]
			/// </summary>
			[Description("Winter calculation, supply air temperature after the exchanger [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double ExchangerTemperatureSupplyWinter;
			/// <summary>
			/// Winter calculation, extract air temperature after the exchanger [°C]
			/// </summary>
			[Description("Winter calculation, extract air temperature after the exchanger [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double ExchangerTemperatureExtractWinter;
			/// <summary>
			/// Winter calculation, supply air relative humidity after the exchanger [%]
			/// </summary>
			[Description("Winter calculation, supply air relative humidity after the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerAirRelativeHumiditySupplyWinter;
			/// <summary>
			/// Winter calculation, extract air relative humidity after the exchanger [%]
			/// </summary>
			[Description("Winter calculation, extract air relative humidity after the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerAirRelativeHumidityExtractWinter;
			/// <summary>
			/// Winter calculation, exchanger pressure drop for supply [Pa]
			/// </summary>
			[Description("Winter calculation, exchanger pressure drop for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double ExchangerPressureDropSupplyWinter;
			/// <summary>
			/// Winter calculation, exchanger pressure drop for extract [Pa]
			/// </summary>
			[Description("Winter calculation, exchanger pressure drop for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double ExchangerPressureDropExtractWinter;
			/// <summary>
			/// Winter calculation, power transferred by the exchanger [kW]
			/// </summary>
			[Description("Winter calculation, power transferred by the exchanger [kW]")]
			[ParameterDescription(Unit = "kW")]
			public System.Double ExchangerTransferredPowerWinter;
			/// <summary>
			/// Winter calculation, condensate of the exchanger
			/// </summary>
			[Description("Winter calculation, condensate of the exchanger")]
			public System.Double ExchangerCondensateWinter;
			/// <summary>
			/// Summer calculation, temperature efficiency of the exchanger [%]
			/// </summary>
			[Description("Summer calculation, temperature efficiency of the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerRecoveryEfficiencySummer;
			/// <summary>
			/// Summer calculation, supply air temperature after the exchanger [°C]
			/// </summary>
			[Description("Summer calculation, supply air temperature after the exchanger [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double ExchangerTemperatureSupplySummer;
			/// <summary>
			/// Summer calculation, extract air temperature after the exchanger [°C]
			/// </summary>
			[Description("Summer calculation, extract air temperature after the exchanger [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double ExchangerTemperatureExtractSummer;
			/// <summary>
			/// Summer calculation, supply air relative humidity after the exchanger [%]
			/// </summary>
			[Description("Summer calculation, supply air relative humidity after the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerAirRelativeHumiditySupplySummer;
			/// <summary>
			/// Summer calculation, extract air relative humidity after the exchanger [%]
			/// </summary>
			[Description("Summer calculation, extract air relative humidity after the exchanger [%]")]
			[ParameterDescription(Unit = "%")]
			public System.Double ExchangerAirRelativeHumidityExtractSummer;
			/// <summary>
			/// Summer calculation, exchanger pressure drop for supply [Pa]
			/// </summary>
			[Description("Summer calculation, exchanger pressure drop for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double ExchangerPressureDropSupplySummer;
			/// <summary>
			/// Summer calculation, exchanger pressure drop for extract [Pa]
			/// </summary>
			[Description("Summer calculation, exchanger pressure drop for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double ExchangerPressureDropExtractSummer;
			/// <summary>
			/// Summer calculation, power transferred by the exchanger [kW]
			/// </summary>
			[Description("Summer calculation, power transferred by the exchanger [kW]")]
			[ParameterDescription(Unit = "kW")]
			public System.Double ExchangerTransferredPowerSummer;
			/// <summary>
			/// Summer calculation, condensate of the exchanger
			/// </summary>
			[Description("Summer calculation, condensate of the exchanger")]
			public System.Double ExchangerCondensateSummer;
			/// <summary>
			/// Error code of the electric heater calculation (ComponentErrorCode)
			/// </summary>
			[Description("Error code of the electric heater calculation (ComponentErrorCode)")]
			public System.Int32 ElectricHeaterErrorCode;
			/// <summary>
			/// Nominal power of the electric heater [W]
			/// </summary>
			[Description("Nominal power of the electric heater [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double ElectricHeaterPowerNominal;
			/// <summary>
			/// Power the electric heater gives [W]
			/// </summary>
			[Description("Power the electric heater gives [W]")]
			[ParameterDescription(Unit = "W")]
			public System.Double ElectricHeaterPowerOutput;
			/// <summary>
			/// Air temperature after the electric heater [°C]
			/// </summary>
			[Description("Air temperature after the electric heater [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double ElectricHeaterAirTemperatureOut;
			/// <summary>
			/// Nominal current of the electric heater [A]
			/// </summary>
			[Description("Nominal current of the electric heater [A]")]
			[ParameterDescription(Unit = "A")]
			public System.Double ElectricHeaterCurrentNominal;
			/// <summary>
			/// Error code of the water coil calculation (ComponentErrorCode)
			/// </summary>
			[Description("Error code of the water coil calculation (ComponentErrorCode)")]
			public System.Int32 CoilErrorCode;
			/// <summary>
			/// Code of the water coil
			/// </summary>
			[Description("Code of the water coil")]
			public System.String CoilCode;
			/// <summary>
			/// Air temperature before the coil [°C]
			/// </summary>
			[Description("Air temperature before the coil [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double CoilAirTemperatureIn;
			/// <summary>
			/// Air temperature after the coil [°C]
			/// </summary>
			[Description("Air temperature after the coil [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double CoilAirTemperatureOut;
			/// <summary>
			/// Air pressure drop of the coil [Pa]
			/// </summary>
			[Description("Air pressure drop of the coil [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double CoilAirPressureDrop;
			/// <summary>
			/// Power of the coil [kW]
			/// </summary>
			[Description("Power of the coil [kW]")]
			[ParameterDescription(Unit = "kW")]
			public System.Double CoilPowerOutput;
			/// <summary>
			/// Coil fluid inlet temperature [°C]
			/// </summary>
			[Description("Coil fluid inlet temperature [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double CoilFluidTemperatureIn;
			/// <summary>
			/// Coil fluid outlet temperature [°C]
			/// </summary>
			[Description("Coil fluid outlet temperature [°C]")]
			[ParameterDescription(Unit = "°C")]
			public System.Double CoilFluidTemperatureOut;
			/// <summary>
			/// Coil fluid flow [l/s]
			/// </summary>
			[Description("Coil fluid flow [l/s]")]
			[ParameterDescription(Unit = "l/s")]
			public System.Double CoilFluidFlow;
			/// <summary>
			/// Coil fluid pressure drop [kPa]
			/// </summary>
			[Description("Coil fluid pressure drop [kPa]")]
			[ParameterDescription(Unit = "kPa")]
			public System.Double CoilFluidPressureDrop;
			/// <summary>
			/// Coil fluid velocity [m/s]
			/// </summary>
			[Description("Coil fluid velocity [m/s]")]
			[ParameterDescription(Unit = "m/s")]
			public System.Double CoilFluidVelocity;
			/// <summary>
			/// Inner volume of the coil [l]
			/// </summary>
			[Description("Inner volume of the coil [l]")]
			[ParameterDescription(Unit = "l")]
			public System.Double CoilVolume;
			/// <summary>
			/// Connection diameter of the coil
			/// </summary>
			[Description("Connection diameter of the coil")]
			public System.String CoilConnectionDiameter;
			/// <summary>
			/// Tube material of the coil
			/// </summary>
			[Description("Tube material of the coil")]
			public System.String CoilTubeMaterial;
			/// <summary>
			/// Fin material of the coil
			/// </summary>
			[Description("Fin material of the coil")]
			public System.String CoilFinMaterial;
			/// <summary>
			/// Fin spacing of the coil [mm]
			/// </summary>
			[Description("Fin spacing of the coil [mm]")]
			[ParameterDescription(Unit = "mm")]
			public System.Double CoilFinSpacing;
			/// <summary>
			/// Number of rows of the coil
			/// </summary>
			[Description("Number of rows of the coil")]
			public System.Double CoilNumberOfRows;
			/// <summary>
			/// Sound power to the supply duct, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power to the supply duct, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsSupply;
			/// <summary>
			/// Sound power to the supply duct, total [dB]
			/// </summary>
			[Description("Sound power to the supply duct, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalSupply;
			/// <summary>
			/// Sound power to the fresh air duct, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power to the fresh air duct, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsFresh;
			/// <summary>
			/// Sound power to the fresh air duct, total [dB]
			/// </summary>
			[Description("Sound power to the fresh air duct, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalFresh;
			/// <summary>
			/// Sound power to the extract duct, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power to the extract duct, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsExtract;
			/// <summary>
			/// Sound power to the extract duct, total [dB]
			/// </summary>
			[Description("Sound power to the extract duct, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalExtract;
			/// <summary>
			/// Sound power to the exhaust duct, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power to the exhaust duct, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsExhaust;
			/// <summary>
			/// Sound power to the exhaust duct, total [dB]
			/// </summary>
			[Description("Sound power to the exhaust duct, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalExhaust;
			/// <summary>
			/// Sound power to the surroundings, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power to the surroundings, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsSurrounding;
			/// <summary>
			/// Sound power to the surroundings, total [dB]
			/// </summary>
			[Description("Sound power to the surroundings, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalSurrounding;
			/// <summary>
			/// Sound power of the supply side to the surroundings, octave bands 63 Hz - 8 kHz [dB]
			/// </summary>
			[Description("Sound power of the supply side to the surroundings, octave bands 63 Hz - 8 kHz [dB]")]
			[ParameterDescription(Unit = "dB")]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public System.Double[] SoundOctaveBandsSurroundingSupply;
			/// <summary>
			/// Sound power of the supply side to the surroundings, total [dB]
			/// </summary>
			[Description("Sound power of the supply side to the surroundings, total [dB]")]
			[ParameterDescription(Unit = "dB")]
			public System.Double SoundTotalSurroundingSupply;
			/// <summary>
			/// Error or warning message of the calculation
			/// </summary>
			[Description("Error or warning message of the calculation")]
			public System.String InnerErrorMessage;

            /// <summary>
            /// Lists every public field as "name:&lt;tab&gt;value" on its own line, in reflection
            /// order; octave bands are written as "63Hz;125Hz;...", one decimal each.
            /// </summary>
            public override string ToString ()
            {
                StringBuilder s = new StringBuilder ();

                foreach( FieldInfo fi in this.GetType().GetFields() )
                {
                    object value = fi.GetValue (this);
                    if (value is double[])
                        value = Helpers.DoubleArrayToString ((double[]) value);
                    s.Append (fi.Name + ":\t" + value + "\r\n");
                }

                return s.ToString ();
            }
        }
}
