/*
 * Result codes for component calculations: Ok is 0, and failures use 1 to 3 and 23 to 26.
 */
using DalneZa;

namespace madam.selection.heatRecoveryUnit
{
    [System.ComponentModel.Description("Describes error codes that are returned for component calculations (filter, water coil, heat exchanger, electric heater")]
    [ExportW32(Data = "<format type=\"enum\" pattern=\"COMPONENT_{value}\" case=\"upper\"><value match=\"([a-z])([A-Z])\" replace=\"$1_$2\"/></format>")]
    public enum ComponentErrorCode
    {
        /// <summary>
        /// The values 1 to 3 overlap ErrorCode numbers with different meanings. For example, 1 is
        /// DATABASE_ERROR there but InvalidInput here.
        /// </summary>
        Ok = ErrorCode.ALL_OK,
        InvalidInput = 1,
        InternalError = 2,
        ProductUnsupported = 3,
        FluidFlowOutOfRange = 23,
        CoilCapacityTooLow = 24,
        FluidPressureDropTooHigh = 25,
        ElectricHeaterPowerTooLow = 26
    }
}
