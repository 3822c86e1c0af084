/*
 * Holds four indexed fields for an electric heater: air flow, entering and leaving air
 * temperature, and a type string. They are stored in the base data array and exposed as typed
 * properties. Each setter goes through the base SetValue overloads, so values pass the descriptor
 * validators and can raise FieldModified. IsValid then checks the heating direction.
 */
using core.util;
using madam;
using madam.selection;
namespace madam.selection.electricHeater
{
   public class Input : SelectionInput
    {

      /// <summary>
      /// Entry order must match the constants in Fields. The base constructor allocates and
      /// prefills the data slots from this table's length and types.
      /// </summary>
      protected static InputFieldDescriptor[] m_Descriptors = new InputFieldDescriptor[] {
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, InputValidator.NumberRelation.Greater)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(-60.0, 40.0)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, 100.0)),
                                           new InputFieldDescriptor(typeof(string)),
      };

      public class Fields
      {
         public const int   AirFlow = 0;
         public const int   InAirTemperature = 1;
         public const int	OutAirTemperature = 2;
         public const int	Types = 3;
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

      public double AirFlow
      {
         get 
         {
            return this.GetDouble(Fields.AirFlow);
         } // get
         set
         {
            // The bool from SetValue is dropped here; a NaN or a value the validator rejects is
            // stored as null and reads back as NaN.
            this.SetValue(Fields.AirFlow, value);
         } // set
      } // AirFlow
      public double AirTemperatureIn
      {
         get
         {
            return this.GetDouble(Fields.InAirTemperature);
         } // get
         set
         {
            this.SetValue(Fields.InAirTemperature, value);
         } // set
      } // AirTemperatureIn
      public double AirTemperatureOut
      {
         get
         {
            return this.GetDouble(Fields.OutAirTemperature);
         } // get
         set
         {
            this.SetValue(Fields.OutAirTemperature, value);
         } // set
      } // AirTemperatureOut
      public string Types
      {
         get
         {
            return this.GetString(Fields.Types);
         } // get
         set
         {
            // An empty string is stored as null and reads back as null.
            this.SetValue(Fields.Types, value);
         } // set
      } // Types 
      public override bool IsValid
      {
         get
         {
            // Requires leaving air warmer than entering air; NaN from an unset field makes the
            // check false.
            return AirTemperatureIn < AirTemperatureOut && AirFlow > 0;
         } // get
      } // IsValid


   }
}
