/*
 * Integer-backed enumerations for the database table layer: acoustic positions, item statuses,
 * item group modes, object and parameter kinds, selection categories, and the types, directions,
 * standards and item kinds of function curves.
 */
using System;

namespace db.table
{
    public enum AcuType
    {
        None = 0,//from f_airpower, f_measure_air.Measure is defined same way
        Inlet = 1, //[AcuType.MeasuredValue]='Inlet';
        Outlet = 2, //[AcuType.MeasuredValue]='Outlet';
        Supply = 3, //[AcuType.MeasuredValue]='Supply';
        Exhaust = 4, //[AcuType.MeasuredValue]='Exhaust';
        Surrounding = 5, //[AcuType.MeasuredValue]='Surrounding';
        Ins = 6,
        Outs = 7,
        Cls = 8,
        Noise = 9,
        SurroundingLp = 10
    };

    public enum ItemStatus
    {
        /// <summary>
        /// None is 100, so default(ItemStatus) is User1, which has the value 0, not None.
        /// </summary>
        None = 100,
        User1 = 0,
        Madam = 1,
        User2 = 5,
        Preliminary = 10,
        Replacing_item = 15,
        Released = 20,
        Discontinued = 50,
        Open_not_carried = 80,
        Not_carried = 90,
        Itemno_changed = 99
    }
    /// <summary>
    /// ItemgroupMode, ParameterValueType, SelectionType, FunctionCalculation and ParameterContext
    /// number their members implicitly from 0, so inserting a member shifts every value after it.
    /// </summary>
    public enum ItemgroupMode
    {
        None,
        Mutual,
        Exclusive
    }

    
    #region Table Types Definitions
    public enum ObjectType
    {
        /// <summary>
        /// Values 3 and 5 are skipped, so casting those integers gives an unnamed ObjectType.
        /// </summary>
        None = 0,
        String = 1,
        Text = 2,
        Numeric = 4,
        File = 6,
        Table = 7,
        Separator = 8,
        Techspec = 9,
        Thumb = 10,
        Doc = 11,
    }
    
    public enum ParameterValueType
    {
        Any,
        Numeric,
        Range,
        NumericOrRange
    }
    public enum SelectionType
    {
        Undefined,
        Fans,
        HeatRecoveryUnits,
        SupplyUnits,
        ElectricDuctHeaters,
        WaterHeatingBatteries,
        WaterCoolingBatteries,
        Diffusers

    }
    public enum FunctionCalculation
    {
        None,
        Axial,
        Roof,
        Other
    }
    public enum ParameterContext
    {
        None,
        ItemParam,
        MeasurementParam
    }
    public enum PolyType
    {
        /// <summary>
        /// Values 1 to 7 match FunctionPointDataType by name and number, so casts between the two
        /// keep their meaning in that range. Flow (8) and Voltage (9) have no PolyType counterpart.
        /// </summary>
        None = 0,
        Pressure = 1,
        Current = 2,
        Power = 3,
        Speed = 4,
        Totalpressure = 5,
        Efficiency = 6,
        Sfp = 7,
    }
    public enum FunctionDirection
    {
        /// <summary>
        /// The names overlap MeasurementDataPart but the numbers do not: Fan is 1 here and 4 there,
        /// so casting integers between the two changes meaning.
        /// </summary>
        None = 0,
        Fan = 1,
        AhuSupply = 2,
        AhuExhaust = 3,
        Heating = 4,
        AtdSupply = 5,
        AtdExhaust = 6,
        Others = 7
    }
    public enum FunctionStandard
    {
        None = 0,
        AMCA_301_90 = 1,
    }
    public enum FunctionItemType
    {
        None = 0,
        Fan = 1,
        Ahu = 2,
        Other = 3,
    }
    
    #endregion  
}
