/*
 * Holds the input values for a coil selection as plain settable properties and renders them as
 * readable text. Each property of the ICoilInput implementation reads and writes only its own
 * backing field, with no validation, conversion or cross-checks. Callers can therefore fill the
 * values in any order, and a consumer of the interface gets back exactly what was stored. ToString
 * walks the public properties by reflection and prints each one, so new properties appear in that
 * dump without extra code.
 */
using System;
using System.Reflection;
using System.Text;

namespace DalneZa.coil
{
    internal class In : madam.selection.component.waterCoil.ICoilInput
    {
        /// <summary>
        /// Unset doubles stay at their default of 0, and nothing here can tell an unset value apart
        /// from an explicit zero.
        /// </summary>
        private double airFlow;
        private double airTemperatureIn;
        private double airTemperatureOut;
        private double waterTempIn;
        private double waterTempOut;
        private double coilFluidFlow;
        private double airHumidity;
        private double coilPowerOutput;
        /// <summary>
        /// CoilFluidType and FluidId are two separate int fields, and no code in this class links
        /// one to the other.
        /// </summary>
        private int coilFluidType;
        private double coilMixtureRatio;
        private double externalPressure;
        /// <summary>
        /// If never assigned, Type holds the enum's zero value, because the class has no
        /// constructor to set it.
        /// </summary>
        private madam.selection.component.waterCoil.CoilType type;
        private int fluidId;
        /// <summary>
        /// These four temperatures are stored independently of Type and of each other, with no
        /// ordering or range enforced between them.
        /// </summary>
        private double evaporationTemperature;
        private double condensationTemperature;
        private double superHeatingTemperature;
        private double subCoolingTemperature;

        public double AirFlow
        {
            get
            {
                return airFlow;
            }

            set
            {
                airFlow = value;
            }
        }

        public double AirTemperatureIn
        {
            get
            {
                return airTemperatureIn;
            }

            set
            {
                airTemperatureIn = value;
            }
        }

        public double AirTemperatureOut
        {
            get
            {
                return airTemperatureOut;
            }

            set
            {
                airTemperatureOut = value;
            }
        }

        public double WaterTempIn
        {
            get
            {
                return waterTempIn;
            }

            set
            {
                waterTempIn = value;
            }
        }

        public double WaterTempOut
        {
            get
            {
                return waterTempOut;
            }

            set
            {
                waterTempOut = value;
            }
        }

        public double CoilFluidFlow
        {
            get
            {
                return coilFluidFlow;
            }

            set
            {
                coilFluidFlow = value;
            }
        }

        public double AirHumidity
        {
            get
            {
                return airHumidity;
            }

            set
            {
                airHumidity = value;
            }
        }

        public double CoilPowerOutput
        {
            get
            {
                return coilPowerOutput;
            }

            set
            {
                coilPowerOutput = value;
            }
        }

        public int CoilFluidType
        {
            get
            {
                return coilFluidType;
            }

            set
            {
                coilFluidType = value;
            }
        }

        public double CoilMixtureRatio
        {
            get
            {
                return coilMixtureRatio;
            }

            set
            {
                coilMixtureRatio = value;
            }
        }

        public double ExternalPressure
        {
            get
            {
                return externalPressure;
            }

            set
            {
                externalPressure = value;
            }
        }

        public madam.selection.component.waterCoil.CoilType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public int FluidId
        {
            get
            {
                return fluidId;
            }

            set
            {
                fluidId = value;
            }
        }

        public double EvaporationTemperature
        {
            get
            {
                return evaporationTemperature;
            }

            set
            {
                evaporationTemperature = value;
            }
        }

        public double CondensationTemperature
        {
            get
            {
                return condensationTemperature;
            }

            set
            {
                condensationTemperature = value;
            }
        }

        public double SuperHeatingTemperature
        {
            get
            {
                return superHeatingTemperature;
            }

            set
            {
                superHeatingTemperature = value;
            }
        }

        public double SubCoolingTemperature
        {
            get
            {
                return subCoolingTemperature;
            }

            set
            {
                subCoolingTemperature = value;
            }
        }

        /// <summary>
        /// Gives a diagnostic text dump of every property, one line per property.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // GetType returns the runtime type, so a derived class would also list its own public
            // properties. The order of the returned properties is not guaranteed by .NET, so
            // callers should not parse this output by position.
            PropertyInfo[] props = this.GetType().GetProperties();
            foreach (PropertyInfo p in props)
            {
                // Each value is boxed by Invoke and turned to text through string concatenation,
                // so doubles use the current culture's formatting. For example, AirFlow set to 1.5
                // yields "AirFlow:\t1.5" followed by CRLF. Every property here has a public
                // getter, so GetGetMethod finds one for each.
                sb.Append(p.Name + ":\t" + p.GetGetMethod().Invoke(this, null) + "\r\n");
            }
            // The result ends with a trailing CRLF after the last property's line.
            return sb.ToString();
        }
    }
}
