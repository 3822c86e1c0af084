namespace madam.selection
{
    /// <summary>
    /// Function points in db - f_comp_series_polypoints
    /// </summary>
    public enum FunctionPointDataType
    {
        /// <summary>
        /// No type specified, or an error occured while retrieving value 
        /// from items selection/stored points.
        /// </summary>
        None = 0,

        /// <summary>
        /// Static pressure in [Pa]
        /// </summary>
        Pressure = 1,

        /// <summary>
        /// Current in [A]
        /// </summary>
        Current = 2,

        /// <summary>
        /// Power consumption in [W]
        /// </summary>
        Power = 3,

        /// <summary>
        /// Rotational speed in [rpm]
        /// </summary>
        Speed = 4,

        /// <summary>
        /// Total pressure in [Pa]
        /// </summary>
        Totalpressure = 5,

        /// <summary>
        /// Efficiency in [%] (Flanged fan efficiency): q*p/P
        /// </summary>
        Efficiency = 6,

        /// <summary>
        /// Specific fan power (consumption) in [W/(m3/s)]
        /// </summary>
        Sfp = 7,

        /// <summary>
        /// Air flow in [m3/h] - display purposes only (not in database)
        /// </summary>
        Flow = 8,

        /// <summary>
        /// Voltage
        /// </summary>
        Voltage = 9,
        
    }
}
