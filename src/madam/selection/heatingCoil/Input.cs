/*
 * Extends the electric-heater fields with a water-temperature string at index 4, and also serves
 * as the water-coil input interface. Whenever that string is set, either through the property or
 * the string SetValue overload, it is parsed into entering and leaving water temperatures. The
 * remaining coil properties live in plain fields outside the data array. They therefore skip
 * validation, the Modified flag and FieldModified, and Clone, which copies only the data array,
 * does not carry them over.
 */
using System;

using core.util;
using madam;
using madam.selection;

namespace madam.selection.heatingCoil
{
   public class Input : electricHeater.Input, madam.selection.component.waterCoil.ICoilInput
    {
      /// <summary>
      /// The first four entries match the electric heater, plus the water-temperature string. This
      /// static hides the base one, leaving the base table unchanged.
      /// </summary>
      protected static InputFieldDescriptor[] m_Descriptors = new InputFieldDescriptor[] {
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, InputValidator.NumberRelation.Greater)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(-60.0, 40.0)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, 100.0)),
                                           new InputFieldDescriptor(typeof(string)),
                                           new InputFieldDescriptor(typeof(string)),
      };

      public new class Fields : electricHeater.Input.Fields
      {
         public const int WaterTemperature = 4;
      } // Fields

      public Input(SelectionSet owner) : base(owner)
      {
      } // Input

      public override madam.selection.InputFieldDescriptor[] Descriptors
      {
         get
         {
            return Input.m_Descriptors;
         } // get
      } // Descriptors

      protected double m_WaterInTemp = 0;
      protected double m_WaterOutTemp = 0;
      public string WaterTemperature
      {
         get
         {
            return this.GetString(Fields.WaterTemperature);
         } // get
         set
         {
            // This calls the string overload non-virtually, reaching the SelectionInput version;
            // calling this class's override would re-enter this setter. The string is stored, and
            // FieldModified raised, before the numbers below change, so a handler still sees the
            // old WaterTempIn and WaterTempOut.
            base.SetValue(Fields.WaterTemperature, value);
            // For example, "90/70" gives 90 and 70, and "80" gives 80 and 0. Null, an empty
            // string, "90/70/50", "82.5" or "40000" (outside the short range) each give 0 and 0.
            string[] values = value == null ? new string[0] : value.Split('/');
            short whole;
            if (values.Length == 2) {
               m_WaterInTemp = StringFormat.TryParseDouble(values[0]);
               m_WaterOutTemp = StringFormat.TryParseDouble(values[1]);
            }
            else if (short.TryParse(value, out whole)) {
               m_WaterInTemp = whole;
               m_WaterOutTemp = 0;
            }
            else {
               m_WaterInTemp = m_WaterOutTemp = 0;
            }
         } // set
      } // WaterTemperature

      public override bool SetValue(int index, string v)
      {
         // String writes by index for slot 4 go through the parsing setter, which reports true
         // whatever was parsed. The object overload is not redirected, so it stores the string
         // without parsing.
         if (index == Fields.WaterTemperature) {
            WaterTemperature = v;
            return true;
         } // if
         return base.SetValue(index, v);
      } // SetValue

      public double WaterTempIn
      {
         get
         {
            return m_WaterInTemp;
         } // get
         set
         {
            // Writes the number only; the WaterTemperature string and the data array keep their
            // old values.
            m_WaterInTemp = value;
         } // set
      } // WaterTempIn

      public double WaterTempOut
      {
         get
         {
            return m_WaterOutTemp;
         } // get
         set
         {
            m_WaterOutTemp = value;
         } // set
      } // WaterTempOut

      public override bool IsValid
      {
         get
         {
            // Same check as the electric heater; the water temperatures play no part in it.
            return AirTemperatureIn < AirTemperatureOut && AirFlow > 0;
         } // get
      } // IsValid

      /// <summary>
      /// Defaults to 0 in this class; the cooling-coil input sets it to 40 in its constructor.
      /// </summary>
      double m_AirHumidity;
        public double AirHumidity
        {
            get
            {
                return m_AirHumidity;
            } // get
            set
            {
                m_AirHumidity = value;
            } // set
        } // AirHumidity

      double m_ExternalPressure;
        public double ExternalPressure
        {
            get
            {
                return m_ExternalPressure;
            } // get
            set
            {
                m_ExternalPressure = value;
            } // set
        } // ExternalPressure

        int m_CoilFluidType;
        public int CoilFluidType
        {
            get
            {
                return m_CoilFluidType;
            } // get
            set
            {
                m_CoilFluidType = value;
            } // set
        } // CoilFluidType

        double m_CoilMixtureRatio;
        public double CoilMixtureRatio
        {
            get
            {
                return m_CoilMixtureRatio;
            } // get
            set
            {
                m_CoilMixtureRatio = value;
            } // set
        } // CoilMixtureRatio

      double m_CoilFluidFlow;
        public double CoilFluidFlow
        {
            get
            {
                return m_CoilFluidFlow;
            } // get
            set
            {
                m_CoilFluidFlow = value;
            } // set
        } // CoilFluidFlow

      double m_CoilPowerOutput;
        public double CoilPowerOutput
        {
            get
            {
                return m_CoilPowerOutput;
            } // get
            set
            {
                m_CoilPowerOutput = value;
            } // set
        } // CoilPowerOutput

        /// <summary>
        /// Always returns Heater. The property is not virtual, so a subclass cannot override it.
        /// </summary>
        public madam.selection.component.waterCoil.CoilType Type
        {
           get
           {
              return madam.selection.component.waterCoil.CoilType.Heater;
           } // get
        } // Type

        /// <summary>
        /// Like the properties above, these four are only stored and read back; nothing in this
        /// class derives them from the air or water values.
        /// </summary>
        double m_EvaporationTemperature;
        public double EvaporationTemperature
        {
            get
            {
                return m_EvaporationTemperature;
            } // get
            set
            {
                m_EvaporationTemperature = value;
            } // set
        } // EvaporationTemperature

      double m_CondensationTemperature;
        public double CondensationTemperature
        {
            get
            {
                return m_CondensationTemperature;
            } // get
            set
            {
                m_CondensationTemperature = value;
            } // set
        } // CondensationTemperature

      double m_SuperHeatingTemperature;
        public double SuperHeatingTemperature
        {
            get
            {
                return m_SuperHeatingTemperature;
            } // get
            set
            {
                m_SuperHeatingTemperature = value;
            } // set
        } // SuperHeatingTemperature

      double m_SubCoolingTemperature;
        public double SubCoolingTemperature
        {
            get
            {
                return m_SubCoolingTemperature;
            } // get
            set
            {
                m_SubCoolingTemperature = value;
            } // set
        } // SubCoolingTemperature

        }
      
    
}
