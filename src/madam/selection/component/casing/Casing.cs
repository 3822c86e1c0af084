/*
 * Casing component module: it parses rated airflow and pressure parameters for each casing and
 * scales the rated pressure drop to a requested airflow. One instance is created in the static
 * constructor; CreateComponent builds CasingData from parameters, and Calculate looks the
 * component up by item id.
 */
using System;
using System.Globalization;

using core.system;

namespace madam.selection.component.casing
{
    [RequiresInitialization]
    public class Casing : ComponentModule, ICasing
    {
        #region Singleton

        /// <summary>
        /// Creates one instance when the type is initialized; the instance is not kept in a field
        /// here.
        /// </summary>
        static Casing() { new Casing(); }

        protected Casing() { }

        #endregion

        public override string Type
        {
            get { return "casing"; }
        }

        public override string CalculationModule
        {
            get { return "SI"; }
        }

        #region Creation

        public override Component CreateComponent(int id, string code)
        {
            return new CasingData(id, code);
        }

        #endregion

        /// <summary>
        /// pressureDrop stays NaN on every non-Ok result. The drop scales with the square of flow:
        /// Pressure × (flow/Airflow)². With Pressure 100, Airflow 2 and airFlow 1000 (1 after
        /// dividing by 1000), the result is 100/4 × 1 = 25. A rated Airflow of 0 gives an infinite
        /// or NaN result instead of an exception.
        /// </summary>
        public ComponentCalculationResult Calculate( int itemId, double airFlow,out double pressureDrop)
        {
            pressureDrop = Double.NaN;

            ItemComponent item = GetComponent(itemId, 0);
            if (item == null) return ComponentCalculationResult.ItemNotSupported;

            if (airFlow < 0) return ComponentCalculationResult.InputError;

            CasingData casing = (CasingData)item.Component;
            airFlow /= 1000d;
            pressureDrop = casing.Pressure / Math.Pow(casing.Airflow, 2) * Math.Pow(airFlow, 2);

            return ComponentCalculationResult.Ok;
        }

        protected class CasingData : Component
        {
            public double Airflow = 0;
            public double Pressure = 0;

            /// <summary>
            /// Unknown parameter names are ignored. The invariant culture makes "1.5" parse the
            /// same in every locale, and malformed text throws FormatException.
            /// </summary>
            public override void AddParameter(string name, string value)
            {
                switch (name)
                {
                    case "airflow":
                        Airflow = double.Parse(value, NumberFormatInfo.InvariantInfo);
                        break;
                    case "pressure":
                        Pressure = double.Parse(value, NumberFormatInfo.InvariantInfo);
                        break;
                }
            }

            public CasingData(int id, string code)
                : base(id, code) { }
        }
    }
}
