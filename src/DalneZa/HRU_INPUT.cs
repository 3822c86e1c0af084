using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;

namespace DalneZa
{
        /// <summary>
        /// Description of parameters is available from intellisense.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8), ExportW32] // Align == 8
        public struct HRU_INPUT
        {
			/// <summary>
			/// Item number of calculated product 
			/// </summary>
            [Description ("Item number of calculated product")]
            public System.String ItemNumber;
			/// <summary>
            /// Id of product version (0 if product has no versions)
			/// </summary>
            [Description ("Id of product version (0 if product has no versions)")]
            public System.Int32 ItemVersion;
			/// <summary>
			/// Requested air flow for supply [l/s]
			/// </summary>
			[ParameterDescription(Unit="l/s")]
			[Description("Requested air flow for supply [l/s]")]
            public System.Double AirflowSupply;
			/// <summary>
			/// Requested air flow for extract [l/s]
			/// </summary>
			[ParameterDescription(Unit = "l/s")]
			[Description("Requested air flow for extract [l/s]")]
            public System.Double AirflowExtract;
			/// <summary>
			/// Requested air pressure for supply [Pa]
			/// </summary>
			[Description("Requested air pressure for supply [Pa]")]
			[ParameterDescription(Unit = "Pa")]
            public System.Double AirPressureSupply;
            /// <summary>
			/// Requested air pressure for extract [Pa]
			/// </summary>
			[Description("Requested air pressure for extract [Pa]")]
			[ParameterDescription(Unit = "Pa")]
			public System.Double AirPressureExtract;
			/// <summary>
			/// Atmospheric pressure [Pa]; default: 101325 Pa
			/// </summary>
			[DefaultValue(101325.0)]
			[ParameterDescription(Unit = "Pa")]
			[Description("Atmospheric pressure [Pa]; default: 101325")]
			public System.Double ExternalPressure;
			/// <summary>
			/// Sound weighting filter; 0:no filter, 1:A, 2:C
			/// </summary>
			[ParameterDescription(Description = "0:no filter, 1:A, 2:C")]
			[Description("Sound weighting filter; 0:no filter, 1:A, 2:C")]
			public System.Int32 SoundWeightingFilter;
			/// <summary>
			/// Summer calculation, temperature of fresh air [°C]
			/// </summary>
			[Description("Summer calculation, temperature of fresh air [°C]")]
			[ParameterDescription(Unit="°C")]
			public System.Double AirTemperatureSummerFresh;
			/// <summary>
			/// Summer calculation, temperature of extracted air [°C]
			/// </summary>
			[Description("Summer calculation, temperature of extracted air [°C]")]
			[ParameterDescription(Unit= "°C")]
			public System.Double AirTemperatureSummerExtract;
			/// <summary>
			/// Winter calculation, temperature of fresh air [°C]
			/// </summary>
			[Description("Winter calculation, temperature of fresh air [°C]")]
            [ParameterDescription(Unit="°C")]
            public System.Double AirTemperatureWinterFresh;
			/// <summary>
			/// Winter calculation, temperature of extracted air [°C]
			/// </summary>
			[ParameterDescription(Unit="°C")]
			[Description("Winter calculation, temperature of extracted air [°C]")]
            public System.Double AirTemperatureWinterExtract;
			/// <summary>
			/// Summer calculation, relative humidity of fresh air (0-100) [%]
			/// </summary>
			[Description("Summer calculation, relative humidity of fresh air (0-100) [%]")]
			[ParameterDescription(Unit="%")]
			public System.Double AirRelativeHumiditySummerFresh;
			/// <summary>
			/// Summer calculation, relative humidity of extracted air (0-100) [%]
			/// </summary>
			[ParameterDescription(Unit="%")]
			[Description("Summer calculation, relative humidity of extracted air (0-100) [%]")]
			public System.Double AirRelativeHumiditySummerExtract;
			/// <summary>
			/// Winter calculation, relative humidity of fresh air (0-100) [%]
			/// </summary>
			[ParameterDescription(Unit="%")]
			[Description("Winter calculation, relative humidity of fresh air (0-100) [%]")]
			public System.Double AirRelativeHumidityWinterFresh;
			/// <summary>
			/// Winter calculation, relative humidity of extracted air (0-100) [%]
			/// </summary>
			[Description("Winter calculation, relative humidity of extracted air (0-100) [%]")]
			[ParameterDescription(Unit="%")]
			public System.Double AirRelativeHumidityWinterExtract;
			/// <summary>
			/// Maximum fluid pressure drop for coil [kPa];
			/// If greater than zero, but smaller than calculated fluid pressure drop, error code is returned in CoilErrorCode field
			/// </summary>
			[Description("Maximum fluid pressure drop for coil [kPa];\nIf greater than zero, but smaller than calculated fluid pressure drop, error code is returned in CoilErrorCode field")]
			[ParameterDescription(Unit="kPa")]
			public System.Double CoilMaximumFluidPressureDrop;
			/// <summary>
			/// Fluid type; 1:water, 2:glicol eth., 3:glicol prop.
			/// </summary>
			[Description("Fluid type; 1:water, 2:glicol eth., 3:glicol prop.")]
			[ParameterDescription(Description="1:water, 2:glicol eth., 3:glicol prop.")]
			[DefaultValue(1)]
			public System.Int32 CoilFluidType;
			/// <summary>
			/// Coil fluid mixture ratio (10-60 or 0 for water) [%]
			/// </summary>
			[Description("Coil fluid mixture ratio (10-60 or 0 for water) [%]")]
			[ParameterDescription(Unit="%",Description="10-60 or 0 for water")]
			public System.Double CoilMixtureRatio;
            /// <summary>
			/// Coil fluid inlet temperature [°C]
			/// </summary>
			[Description("Coil fluid inlet temperature [°C]")]
			[ParameterDescription(Unit="°C")]
            public System.Double CoilFluidTemperatureIn;
			/// <summary>
			/// Coil fluid outlet temperature [°C]
			/// When this is set CoilFluidFlow, CoilAirTemperatureOut and CoilPowerOutput are ignored
			/// </summary>
			[Description("Coil fluid outlet temperature [°C]\nWhen this is set CoilFluidFlow, CoilAirTemperatureOut and CoilPowerOutput are ignored")]
			[ParameterDescription(Unit="°C")]
			public System.Double CoilFluidTemperatureOut;
			/// <summary>
			/// Coil fluid flow [l/s]
			/// Works only if CoilFluidTemperatureIn = 0
			/// When this is set CoilAirTemperatureOut and CoilPowerOutput are ignored
			/// When given value is too big or too low, error code is set and coil is not calculated
			/// </summary>
			[Description("Coil fluid flow [l/s]\nWorks only if CoilFluidTemperatureIn = 0\nWhen this is set CoilAirTemperatureOut and CoilPowerOutput are ignored\nWhen given value is too big or too low, error code is set and coil is not calculated")]
			[ParameterDescription(Unit="l/s")]
			public System.Double CoilFluidFlow;
			
			/// <summary>
			/// Coil air temperature before [°C]
			/// Use this to override default coil air inlet temp. (from heat exchanger)
			/// </summary>
			[Description("Coil air temperature before [°C]\nUse this to override default coil air inlet temp. (from heat exchanger)")]
            [ParameterDescription(Unit="°C", Description="-999: not set")]
			[DefaultValue(-999d)]
            public System.Double CoilAirTemperatureIn;
			/// <summary>
			/// Coil air temperature after [°C]
			/// Works only if CoilFluidTemperatureIn = 0 and CoilFluidFlow = 0
			/// When this is set CoilPowerOutput is ignored
			/// If coil cannot heat up the air to the requested temperature, error code is set (coil is calculated with highest air temp. possible)
			/// </summary>
			[Description("Coil air temperature after [°C]\nWorks only if CoilFluidTemperatureIn = 0 and CoilFluidFlow = 0\nWhen this is set CoilPowerOutput is ignored\nIf coil cannot heat up the air to the requested temperature, error code is set (coil is calculated with highest air temp. possible)")]
			[ParameterDescription(Unit="°C", Description="-999: not set")]
			[DefaultValue(-999d)]
            public System.Double CoilAirTemperatureOut;
			/// <summary>
			/// Coil power output [kW]
			/// Works only if CoilFluidTemperatureIn = 0 and CoilFluidFlow = 0 and CoilAirTemperatureOut is not set
			/// If coil cannot heat up the air with enough power, error code is set (coil is calculated with highest power possible)
			/// </summary>
			[Description("Coil power output [kW]\nWorks only if CoilFluidTemperatureIn = 0 and CoilFluidFlow = 0 and CoilAirTemperatureOut is not set\nIf coil cannot heat up the air with enough power, error code is set (coil is calculated with highest power possible)")]
			[ParameterDescription(Unit="kW", Description="-999: not set")]
			[DefaultValue(-999d)]
			public System.Double CoilPowerOutput;

			/// <summary>
			/// Heater air temperature before [°C]
			/// Use this to override default heater air inlet temp. (from heat exchanger)
			/// </summary>
			[Description("Heater air temperature before [°C]\nUse this to override default heater air inlet temp. (from heat exchanger)")]
			[ParameterDescription(Unit="°C", Description="-999: not set")]
			[DefaultValue(-999d)]
			public System.Double ElectricHeaterAirTemperatureIn;
			/// <summary>
			/// Heater air temperature after [°C]
			/// If not set heater is calculated for full power
			/// If is set and heater cannot heat up the air to the requested temperature, error code is set (heater is calculated with nominal power)
			/// </summary>
			[Description("Heater air temperature after [°C]\nIf not set heater is calculated for full power\nIf is set and heater cannot heat up the air to the requested temperature, error code is set (heater is calculated with nominal power)")]
			[ParameterDescription(Unit="°C", Description="-999: not set")]
			[DefaultValue(-999d)]
            public System.Double ElectricHeaterAirTemperatureOut;

            #region Convinience

            /// <summary>
            /// True when extract air is cooler than fresh air, which the summer case expects; equal
            /// temperatures count as invalid.
            /// </summary>
            public bool IsSummerTemperatureValid
            {
                get { return AirTemperatureSummerExtract < AirTemperatureSummerFresh; }
            }
            /// <summary>
            /// True when extract air is warmer than fresh air, which the winter case expects; equal
            /// temperatures count as invalid.
            /// </summary>
            public bool IsWinterTemperatureValid
            {
                get { return AirTemperatureWinterExtract > AirTemperatureWinterFresh; }
            }

            /// <summary>
            /// Lists every public field as "name:&lt;tab&gt;value" on its own line, in reflection
            /// order; the properties below are not fields and are left out.
            /// </summary>
            public override string ToString ()
            {
                StringBuilder s = new StringBuilder ();
                
                foreach( FieldInfo fi in this.GetType().GetFields() )
                {
                    // A null field, such as an unset ItemNumber, adds an empty value, since string
                    // concatenation turns null into "".
                    s.Append (fi.Name + ":\t" + fi.GetValue (this) + "\r\n");
                }

                return s.ToString ();
            }

            #endregion

            /// <summary>
            /// A default-constructed struct has a null ItemNumber, which fails the comparison with
            /// "", so it does not count as empty; only an explicitly blanked item number with zero
            /// airflows and pressures does.
            /// </summary>
            public bool IsEmpty
            {
                get { return ItemNumber == "" && AirflowSupply == 0 && AirflowExtract == 0 && AirPressureSupply == 0 && AirPressureExtract == 0; }
            }

            /// <summary>
            /// Maps the numeric SoundWeightingFilter onto the acoustic filter enum; any value other
            /// than 1 or 2, including negatives, falls back to None.
            /// </summary>
            public madam.db.table.AcousticFilter AcuFilter
            {
                get
                {
                    switch (SoundWeightingFilter)
                    {
                        case 1:
                            return madam.db.table.AcousticFilter.A;
                        case 2:
                            return madam.db.table.AcousticFilter.C;
                        default:
                            return madam.db.table.AcousticFilter.None;
                    }
                }
            }

            /// <summary>
            /// Resets the fields that carry a DefaultValue attribute to that value, for example
            /// ExternalPressure to 101325 and the coil and heater temperatures to -999; all other
            /// fields keep what the caller set.
            /// </summary>
            public static void Init (ref HRU_INPUT input)
            {
                FieldInfo[] fields = typeof (HRU_INPUT).GetFields ();
                // The struct is boxed once so that FieldInfo.SetValue writes into the shared box;
                // calling SetValue on the struct directly would change only a temporary copy.
                object data = input;
                foreach (FieldInfo info in fields)
                {
                    object[] attrs = info.GetCustomAttributes (typeof (DefaultValueAttribute), false);
                    if (attrs.Length > 0)
                    {
                        // The attribute value must have the field's exact type: 101325.0 and -999d
                        // are doubles for the Double fields and 1 is an int for CoilFluidType,
                        // otherwise SetValue throws.
                        info.SetValue (data, (attrs[0] as DefaultValueAttribute).Value);
                    }
                }
                // Unboxing copies the updated values back into the caller's variable through the
                // ref parameter.
                input = (HRU_INPUT) data;
            }
        }
}
