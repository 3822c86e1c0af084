/*
 * Builds the single shared result layout for heat-recovery unit selection: 25 columns with labels,
 * quantities or unit labels, and optional set-point bindings, split across nominal, work-point and
 * heating pages. The instance is created once by the static field initializer, and Descriptor
 * hands the same object to every caller, so any display remapping applied to it is seen
 * everywhere.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;

using core;
using core.res;
using core.util;
using core.web;

using db.table;

using madam.db.table;
using madam.item;

namespace madam.selection.heatRecoveryUnit
{
    public class ResultDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Column order matters: the pages below take fixed index ranges, so inserting or removing
        /// a column here shifts what every page shows.
        /// </summary>
        protected ResultDescriptor()
        {
            // Index 0 is the name column, which every page repeats as its first column.
            Columns.Add(new GUIResourceString("generic.name"), true);
            Columns.Add(new GUIResourceString("parameter.voltage"), T_quantity.ConstantId.Voltage);
            Columns.Add(new GUIResourceString("parameter.heating_type"));
            Columns.Add(new GUIResourceString("parameter.heating_power"), T_quantity.ConstantId.Power);
            Columns.Add(new GUIResourceString("parameter.fan_power"), T_quantity.ConstantId.Power);
            Columns.Add(new GUIResourceString("parameter.fuse"), T_quantity.ConstantId.Current);
            Columns.Add(new GUIResourceString("parameter.weight"), T_quantity.ConstantId.Weight);

            // Indices 7 to 13 carry ColumnSetpointData, which ties each column to a direction and
            // data type; supply and extract versions of each quantity sit in adjacent pairs.
            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.air_flow"),
                " (", new GUIResourceString("diagram.sound.supply"),
                ")"), T_quantity.ConstantId.AirFlow, new ColumnSetpointData(FunctionDirection.AhuSupply, FunctionPointDataType.Flow));
            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.air_flow"),
                " (", new GUIResourceString("diagram.sound.extract"),
                ")"), T_quantity.ConstantId.AirFlow, new ColumnSetpointData(FunctionDirection.AhuExhaust, FunctionPointDataType.Flow));

            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.static_pressure"),
                " (", new GUIResourceString("diagram.sound.supply"),
                ")"), T_quantity.ConstantId.AirPressure, new ColumnSetpointData(FunctionDirection.AhuSupply, FunctionPointDataType.Pressure));
            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.static_pressure"),
                " (", new GUIResourceString("diagram.sound.extract"),
                ")"), T_quantity.ConstantId.AirPressure, new ColumnSetpointData(FunctionDirection.AhuExhaust, FunctionPointDataType.Pressure));

            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.power"),
                " (", new GUIResourceString("diagram.sound.supply"),
                ")"), T_quantity.ConstantId.Power, new ColumnSetpointData(FunctionDirection.AhuSupply, FunctionPointDataType.Power));
            Columns.Add(new GUITextBuilder(new GUIResourceString("parameter.power"),
                " (", new GUIResourceString("diagram.sound.extract"),
                ")"), T_quantity.ConstantId.Power, new ColumnSetpointData(FunctionDirection.AhuExhaust, FunctionPointDataType.Power));

            // Only the supply direction is bound for the SFP column.
            Columns.Add(new GUIResourceString("diagram.function.sfp"), T_quantity.ConstantId.Sfp, new ColumnSetpointData(FunctionDirection.AhuSupply, FunctionPointDataType.Sfp));

            // Indices 14 to 16 share the sound power quantity and differ only by label.
            Columns.Add(new GUIResourceString("diagram.sound.supply"), T_quantity.ConstantId.SoundPowerLevel);
            Columns.Add(new GUIResourceString("diagram.sound.extract"), T_quantity.ConstantId.SoundPowerLevel);
            Columns.Add(new GUIResourceString("diagram.sound.surrounding"), T_quantity.ConstantId.SoundPowerLevel);

            // Indices 17 to 24 form the heating page; the last three give unit labels as resource
            // strings instead of a quantity id.
            Columns.Add(new GUIResourceString("parameter.thermal_efficiency"), T_quantity.ConstantId.Percent);
            Columns.Add(new GUIResourceString("parameter.recovery_temp"), T_quantity.ConstantId.Temperature);
            Columns.Add(new GUIResourceString("parameter.supply_air_temp"), T_quantity.ConstantId.Temperature);
            Columns.Add(new GUIResourceString("parameter.missing_heating_power"), T_quantity.ConstantId.Power);
            Columns.Add(new GUIResourceString("parameter.water_temp"), T_quantity.ConstantId.Temperature);
            Columns.Add(new GUIResourceString("parameter.water_flow"), new GUIResourceString("selection.unit.l_per_s"));
            Columns.Add(new GUIResourceString("parameter.water_velocity"), new GUIResourceString("selection.unit.m_per_s"));
            Columns.Add(new GUIResourceString("parameter.water_pres_drop"), new GUIResourceString("selection.unit.kpa"));

            // GetRange(0, 7) takes indices 0 to 6, the name through the weight.
            ReportPage page = new ReportPage(new GUIResourceString("selection.tab.nominal"));
            page.Columns.AddRange(Columns.GetRange(0, 7));
            Pages.Add(page);

            // The name column plus GetRange(7, 10), indices 7 to 16: the airflow, pressure, power,
            // SFP and sound columns.
            page = new ReportPage(new GUIResourceString("selection.tab.workpoint"));
            page.Columns.Add(Columns[0]);
            page.Columns.AddRange(Columns.GetRange(7, 10));
            Pages.Add(page);

            // The name column plus GetRange(17, 8), indices 17 to 24, the final eight columns.
            page = new ReportPage(new GUIResourceString("selection.tab.heating"));
            page.Columns.Add(Columns[0]);
            page.Columns.AddRange(Columns.GetRange(17, 8));
            Pages.Add(page);
        }

        public static ResultDescriptor Descriptor
        {
            get { return m_Singleton; }
        }

        /// <summary>
        /// The constructor is protected, so this initializer is the only way an instance is created
        /// outside subclasses.
        /// </summary>
        protected static ResultDescriptor m_Singleton = new ResultDescriptor();
    }
}
