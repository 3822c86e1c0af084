namespace madam.selection.component.waterCoil
{
    public interface ICoilOutput
    {
        /// <summary>
        /// Set/Get the water coil power output (W)
        /// </summary>
        double PowerOutput
        {
            // Readable so later steps can use the computed power.
            set;get;
        }
        /// <summary>
        /// Set the water coil air temperature (Output air temperature)
        /// </summary>
        double AirTemperature
        {
            set;
        }
        /// <summary>
        /// Set the water coil air velocity (m/s)
        /// </summary>
        double AirVelocity
        {
            set;
        }
        /// <summary>
        /// Set the water coil pressure drop (Pa)
        /// </summary>
        double CoilAirPressureDrop
        {
            get;
            set;
        }
        /// <summary>
        /// Set the water coil water temperature (in - out)
        /// </summary>
        string WaterTemperature
        {
            // Text form combining inlet and outlet temperatures, kept alongside the numeric pair
            // below.
            set;
        }
        /// <summary>
        /// Set the water coil water temperature IN (°C)
        /// </summary>
        double WaterTemepratureIn
        {
            // Member names keep their spelling; renaming breaks implementations.
            set;
        }
        /// <summary>
        /// Set the water coil water temperature OUT (°C)
        /// </summary>
        double WaterTemepratureOut
        {
            set;
        }
        /// <summary>
        /// Set the water coil water flow (l/s)
        /// </summary>
        double WaterFlow
        {
            set;
        }
        /// <summary>
        /// Set the water coil mass flow (Kg/s)
        /// </summary>
        double MassFlow
        {
            set;
        }
        /// <summary>
        /// Set the water coil water velocity (m/s)
        /// </summary>
        double WaterVelocity
        {
            set;
        }
        /// <summary>
        /// Set the water coil water pressure drop (Pa)
        /// </summary>
        double WaterPressureDrop
        {
            // Readable as well as writable, so a result check can compare it against limits.
            get;set;
        }
        /// <summary>
        /// Set the water coil air humidity (g/kg)
        /// </summary>
        double AirHumidity
        {
            set;
        }
        /// <summary>
        /// Set the water coil volume (m3)
        /// </summary>
        double CoilVolume
        {
            set;
        }
        /// <summary>
        /// Set the water coil connection diameter (mm)
        /// </summary>
        string CoilConnectionDiameter
        {
            // Text because the diameter may be a named size rather than a plain number.
            set;
        }
        /// <summary>
        /// Set the water coil tube material
        /// </summary>
        string CoilTubeMaterial
        {
            set;
        }
        /// <summary>
        /// Set the water coil fin material
        /// </summary>
        string CoilFinMaterial
        {
            set;
        }
        /// <summary>
        /// Set the water coil fin spacing (mm)
        /// </summary>
        double CoilFinSpacing
        {
            set;
        }
        /// <summary>
        /// Set the water coil number of rows
        /// </summary>
        double CoilNumberOfRows
        {
            // A double rather than an int, so implementations must store it as such.
            set;
        }
        /// <summary>
        /// Set the water coil code
        /// </summary>
        string CoilCode
        {
            set;
        }
    }

    public interface ICoilOutputProvider
    {
        /// <summary>
        /// Supplies a fresh output object for each coil calculated in turn.
        /// </summary>
        ICoilOutput GetNextCoilOutput();
    }
}
