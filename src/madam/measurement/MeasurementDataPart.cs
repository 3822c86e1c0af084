namespace madam.measurement
{
    public enum MeasurementDataPart
    {
        /// <summary>
        /// None means all segments are required, not that no data is requested.
        /// </summary>
        None,       //data required for measuring fan - all segments
        Air,        //measurement point, fan type, pressure, current, airflow, ...
        Sound,      //sound
        Winding,    //data about fan winding
        Fan,        //Fan data for measurement reports
        /// <summary>
        /// The remaining values each match one FunctionDirection segment.
        /// </summary>
        Heating,    //Heating batteries (SPV 'Accessories' tab)
        AhuSupply,  //AHU supply segment
        AhuExhaust, //AHU exhaust
        AtdSupply,  //ATD supply
        AtdExhaust, //ATD exhaust
        Other,      //Unknown data
    }
}
