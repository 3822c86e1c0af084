/*
 * Describes the input for a cooling coil. It reuses the heating-coil fields, adds an integer slot
 * at index 5, and supplies its own descriptor table with cooling bounds for the air temperatures.
 * It reverses the temperature check, so entering air must be warmer than leaving air.
 */
using madam.selection.component.waterCoil;
using core.util;
using madam;
using madam.selection;

namespace madam.selection.coolingCoil
{
   public class Input : heatingCoil.Input
    {
      public Input(SelectionSet owner)
         : base(owner)
      {
         // AirHumidity writes a plain backing field, not data slot 5, so this default neither sets
         // Modified nor raises FieldModified.
         AirHumidity = 40;
      } // Input

      protected static InputFieldDescriptor[] m_Descriptors = new InputFieldDescriptor[] {
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, InputValidator.NumberRelation.Greater)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(10.0, 60.0)),
                                           new InputFieldDescriptor(typeof(double), new InputValidator(0.0, 30.0)),
                                           new InputFieldDescriptor(typeof(string)),
                                           new InputFieldDescriptor(typeof(string)),
                                           new InputFieldDescriptor(typeof(int)),
                                           };


      public new class Fields : heatingCoil.Input.Fields
      {
         public const int AirHumidity = 5;
      } // Fields

      
      public override madam.selection.InputFieldDescriptor[] Descriptors
      {
         get
         {
            return Input.m_Descriptors;
         } // get
      } // Descriptors

      public override bool IsValid
      {
         get
         {
            // An unset temperature reads as NaN, which fails both comparisons, so IsValid stays
            // false until both are set.
            return AirTemperatureIn > AirTemperatureOut && AirFlow > 0 && AirHumidity > 0;
         } // get
      } // IsValid
   }
}
