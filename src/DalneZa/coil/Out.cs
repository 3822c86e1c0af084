/*
 * Holds one set of coil calculation results as read/write properties and renders them as text.
 * Each property only stores and returns its backing field, with no validation or derived values,
 * so the code that fills the object decides units and consistency. ToString finds the properties
 * by reflection at run time, so a property added to the class appears in its output with no
 * further change.
 */
using System.Linq;
using System.Text;

namespace DalneZa.coil
{
    /// <summary>
    /// Fields start at 0.0 for doubles and null for strings until a caller sets them, so an unset
    /// result cannot be told apart from a real zero.
    /// </summary>
    class Out: madam.selection.component.waterCoil.ICoilOutput
    {
        #region ICoilOutput Members

        private double powerOutput;
        public double PowerOutput
        {
            get
            {
                return powerOutput;
            }
            set
            {
                powerOutput = value;
            }
        }

        private double airTemperature;
        public double AirTemperature
        {
            get
            {
                return airTemperature;
            }
            set
            {
                airTemperature = value;
            }
        }

        private double airVelocity;
        public double AirVelocity
        {
            get
            {
                return airVelocity;
            }
            set
            {
                airVelocity = value;
            }
        }

        private double coilAirPressureDrop;
        public double CoilAirPressureDrop
        {
            get
            {
                return coilAirPressureDrop;
            }
            set
            {
                coilAirPressureDrop = value;
            }
        }

        /// <summary>
        /// Unlike WaterTemepratureIn and WaterTemepratureOut, this value is a string, so it carries
        /// text rather than a number and stays null when unset.
        /// </summary>
        private string waterTemperature;
        public string WaterTemperature
        {
            get
            {
                return waterTemperature;
            }
            set
            {
                waterTemperature = value;
            }
        }

        private double waterTemepratureIn;
        public double WaterTemepratureIn
        {
            get
            {
                return waterTemepratureIn;
            }
            set
            {
                waterTemepratureIn = value;
            }
        }

        private double waterTemepratureOut;
        public double WaterTemepratureOut
        {
            get
            {
                return waterTemepratureOut;
            }
            set
            {
                waterTemepratureOut = value;
            }
        }

        private double waterFlow;
        public double WaterFlow
        {
            get
            {
                return waterFlow;
            }
            set
            {
                waterFlow = value;
            }
        }

        private double massFlow;
        public double MassFlow
        {
            get
            {
                return massFlow;
            }
            set
            {
                massFlow = value;
            }
        }

        private double waterVelocity;
        public double WaterVelocity
        {
            get
            {
                return waterVelocity;
            }
            set
            {
                waterVelocity = value;
            }
        }

        private double waterPressureDrop;
        public double WaterPressureDrop
        {
            get
            {
                return waterPressureDrop;
            }
            set
            {
                waterPressureDrop = value;
            }
        }

        private double airHumidity;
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

        private double coilVolume;
        public double CoilVolume
        {
            get
            {
                return coilVolume;
            }
            set
            {
                coilVolume = value;
            }
        }

        /// <summary>
        /// Kept as text, so nothing in this class parses it or does arithmetic on it.
        /// </summary>
        private string coilConnectionDiameter;
        public string CoilConnectionDiameter
        {
            get
            {
                return coilConnectionDiameter;
            }
            set
            {
                coilConnectionDiameter = value;
            }
        }

        private string coilTubeMaterial;
        public string CoilTubeMaterial
        {
            get
            {
                return coilTubeMaterial;
            }
            set
            {
                coilTubeMaterial = value;
            }
        }

        private string coilFinMaterial;
        public string CoilFinMaterial
        {
            get
            {
                return coilFinMaterial;
            }
            set
            {
                coilFinMaterial = value;
            }
        }

        private double coilFinSpacing;
        public double CoilFinSpacing
        {
            get
            {
                return coilFinSpacing;
            }
            set
            {
                coilFinSpacing = value;
            }
        }

        /// <summary>
        /// Declared as a double, so a fractional value such as 2.5 is stored as given and is not
        /// rounded to whole rows.
        /// </summary>
        private double coilNumberOfRows;
        public double CoilNumberOfRows
        {
            get
            {
                return coilNumberOfRows;
            }
            set
            {
                coilNumberOfRows = value;
            }
        }

        private string coilCode;
        public string CoilCode
        {
            get
            {
                return coilCode;
            }
            set
            {
                coilCode = value;
            }
        }

        #endregion

        /// <summary>
        /// Builds one line per public property, giving the property name, a colon, a tab and the
        /// value, with each line ending in a carriage return and line feed.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // GetType returns the runtime type, so public properties added by a derived class are
            // listed too; GetProperties gives no guaranteed order, so callers should not rely on
            // the order of the lines.
            System.Reflection.PropertyInfo[] pis = this.GetType().GetProperties();
            // A null string property is concatenated as empty text, giving for example "CoilCode:"
            // and a tab before the line break. Doubles are formatted with the current culture, so
            // 12.5 may print as 12,5.
            foreach (System.Reflection.PropertyInfo pi in pis)
                sb.Append(pi.Name + ":\t" + pi.GetGetMethod().Invoke(this, null) + "\r\n");
            // Every property shown here has a public getter, so each one adds exactly one line to
            // the result.
            return sb.ToString();
        }
    }
}
