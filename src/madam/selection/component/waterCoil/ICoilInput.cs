/*
 * Read-only inputs for a coil calculation: air flow, temperatures and humidity; fluid
 * temperatures, flow, type and mixture ratio; requested power and external pressure; and the coil
 * type with evaporation, condensation, superheating and subcooling temperatures.
 */
using System;

namespace madam.selection.component.waterCoil
{
    public interface ICoilInput
    {
        double AirFlow
        {
            get;
        }
        double AirTemperatureIn
        {
            get;
        }
        double AirTemperatureOut
        {
            get;
        }
        double WaterTempIn
        {
            get;
        }
        double WaterTempOut
        {
            get;
        }
        double CoilFluidFlow
        {
            get;
        }
        double AirHumidity
        {
            get;
        }
        double CoilPowerOutput
        {
            get;
        }
        /// <summary>
        /// The fluid type is a plain int rather than an enum, so nothing here limits its range.
        /// </summary>
        int CoilFluidType
        {
            get;
        }
        double CoilMixtureRatio
        {
            get;
        }
        double ExternalPressure
        {
            get;
        }
        CoilType Type { get;  }
        double EvaporationTemperature { get; }
        double CondensationTemperature { get; }
        double SuperHeatingTemperature { get; }
        double SubCoolingTemperature { get; }
    }
}
