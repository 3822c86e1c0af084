using System;
using System.Reflection;

namespace madam.selection
{
   /// <summary>
   /// Base for component inputs: values live in an object array indexed by field, with each slot's
   /// type and range given by the subclass Descriptors table.
   /// </summary>
   public abstract class SelectionInput
   {
      protected object[] m_Data;
      protected SelectionSet m_Owner;
      public abstract bool IsValid
      {
         get;
      } // IsValid

      public abstract InputFieldDescriptor[] Descriptors
      {
         get;
      } // Descriptors

      public object[] Data
      {
         get
         {
            return m_Data;
         }
      } // Data

      public Type[] Fieldtypes
      {
         get
         {
            Type[] types = new Type[Descriptors.Length];
            for (int i = 0; i < types.Length; i++) types[i] = Descriptors[i].Type;
            return types;
         }
      } // Fieldtypes

      protected bool m_Modified = false;
      public bool Modified
      {
         get
         {
            return m_Modified;
         }
      } // Modified


      /// <summary>
      /// Descriptors is virtual and read here, so the derived override runs before the derived
      /// constructor body; it must not depend on instance state.
      /// </summary>
      public SelectionInput(SelectionSet owner)
      {
         m_Owner = owner;
         m_Data = new object[Descriptors.Length];
         // Fill Data array with zeroes or/and NaN
         for (int i = 0; i < m_Data.Length; i++) {
            Type t = Descriptors[i].Type;
            if (t == typeof(int))
               m_Data[i] = 0;
            else if (t == typeof(double))
               m_Data[i] = double.NaN;
         }
      } // SelectionInput

      private EventHandler InputStartedEvent;
      public event System.EventHandler InputStarted
      {
         add
         {
            EventHandler oldEventHandler, newEventHandler;
            // Lock-free subscribe: retries until no other thread swapped the delegate between the
            // read and the CompareExchange.
            do {
               oldEventHandler = InputStartedEvent;
               newEventHandler = (EventHandler)System.Delegate.Combine(oldEventHandler, value);
            } while (System.Threading.Interlocked.CompareExchange(ref InputStartedEvent, newEventHandler, oldEventHandler) != oldEventHandler);
         } // add 
         remove
         {
            EventHandler oldEventHandler, newEventHandler;
            do {
               oldEventHandler = InputStartedEvent;
               newEventHandler = (EventHandler)System.Delegate.Remove(oldEventHandler, value);
            } while (System.Threading.Interlocked.CompareExchange(ref InputStartedEvent, newEventHandler, oldEventHandler) != oldEventHandler);
         } // remove
      } // InputStarted

      private FieldModifiedEventHandler FieldModifiedEvent;
      public event madam.selection.FieldModifiedEventHandler FieldModified
      {
         add
         {
            FieldModifiedEventHandler oldEventHandler, newEventHandler;
            do {
               oldEventHandler = FieldModifiedEvent;
               newEventHandler = (FieldModifiedEventHandler)System.Delegate.Combine(oldEventHandler, value);
            } while (System.Threading.Interlocked.CompareExchange(ref FieldModifiedEvent, newEventHandler, oldEventHandler) != oldEventHandler);
         } // add 
         remove
         {
            FieldModifiedEventHandler oldEventHandler, newEventHandler;
            do {
               oldEventHandler = FieldModifiedEvent;
               newEventHandler = (FieldModifiedEventHandler)System.Delegate.Remove(oldEventHandler, value);
            } while (System.Threading.Interlocked.CompareExchange(ref FieldModifiedEvent, newEventHandler, oldEventHandler) != oldEventHandler);
         } // remove
      } // FieldModified


      /// <summary>
      /// Clears the modified flag before notifying, so handlers see a fresh input session.
      /// </summary>
      public void StartInput()
      {
         m_Modified = false;
         if (InputStartedEvent != null)
            InputStartedEvent(this, System.EventArgs.Empty);
      } // StartInput

      /// <summary>
      /// Sets value of specified field witch Null mapping and value validation
      /// </summary>
      /// <param name="index">Target field index</param>
      /// <param name="v">Value to set. Null stands for unavailable field</param>
      /// <returns>True if value passed validation (or null is allowed for the field), false otherwise</returns>
      public virtual bool SetValue(int index, object v)
      {
         bool result = true;
         bool nestedModification = false;

         // Null means "unavailable"; it succeeds only for nullable fields, but is stored in either
         // case.
         if (v == null) {
            result = Descriptors[index].Nullable;
         } // if (value == null)
         else {
            if (Descriptors[index].Validator != null) {
               result = Descriptors[index].Validator.Validate(v);
               // A value failing validation is stored as null rather than kept, so the field
               // becomes unset and the call returns false.
               if (!result) v = null;
            }
         } // else
         object o = m_Data[index];

         if (o != null && v != null) {
            // Boxed values are compared by CompareTo, so a boxed 5.0 replacing another boxed 5.0
            // is not a change; other types fall back to reference inequality.
            if (o is IComparable && v is IComparable) nestedModification = (o as IComparable).CompareTo(v) != 0;
            else nestedModification = o != v;
         } else if (o != null || v != null) {
            nestedModification = true;
         }

         // The flag only accumulates; only StartInput clears it.
         m_Modified |= nestedModification;
         // The event fires before the slot is written, so handlers reading the field still see the
         // old value.
         if (nestedModification && FieldModifiedEvent != null) FieldModifiedEvent(this, new FieldModifiedEventArgs(index, v));

         m_Data[index] = v;
         return result;
      } // SetValue


      /// <summary>
      /// Sets value of specified field witch Null mapping and value validation
      /// </summary>
      /// <param name="index">Target field index</param>
      /// <param name="v">Value to set. NaN stands for unavailable field</param>
      /// <returns>True if value was setted, false if value can not be setted because of some invariants violation</returns>
      public virtual bool SetValue(int index, double v)
      {
         // NaN maps to null, so setting NaN clears a double field.
         return SetValue(index, double.IsNaN(v) ? null : (object)v);
      } // SetValue


      /// <summary>
      /// Sets value of specified field witch Null mapping and value validation
      /// </summary>
      /// <param name="index">Target field index</param>
      /// <param name="v">Value to set</param>
      /// <returns>True if value was setted, false if value can not be setted because of some invariants violation</returns>
      public virtual bool SetValue(int index, int v)
      {
         return SetValue(index, (object)v);
      } // SetValue


      /// <summary>
      /// Sets value of specified field witch Null mapping and value validation
      /// </summary>
      /// <param name="index">Target field index</param>
      /// <param name="v">Value to set. null or empty string stands for unavailable field</param>
      /// <returns>True if value was setted, false if value can not be setted because of some invariants violation</returns>
      public virtual bool SetValue(int index, string v)
      {
         // An empty string is treated as unset, the same as null.
         if (v == string.Empty) v = null;
         return SetValue(index, (object)v);
      } // SetValue


      /// <summary>
      /// Gets integer value of particular field 
      /// </summary>
      /// <param name="index">Index of field</param>
      /// <returns>Value of field or 0 if value was not setted</returns> 
      public int GetInt(int index)
      {
         // The casts require the slot to hold exactly the boxed type; asking GetInt on a double
         // field throws.
         return m_Data[index] != null ? (int)m_Data[index] : 0;
      } // GetInt


      /// <summary>
      /// Gets real value of particular field  
      /// </summary>
      /// <param name="index">Index of field</param>
      /// <returns>Value of field or NaN if value was not setted</returns> 
      public double GetDouble(int index)
      {
         return m_Data[index] != null ? (double)m_Data[index] : double.NaN;
      } // GetDouble


      /// <summary>
      /// Gets string value of particular field  
      /// </summary>
      /// <param name="index">Index of field</param>
      /// <returns>Value of field or null if value was not setted</returns> 
      public string GetString(int index)
      {
         return m_Data[index] != null ? (string)m_Data[index] : null;
      } // GetString


      /// <summary>
      /// Perform deep clone of data, parent SelectionSet field is not copied
      /// </summary>
      /// <returns>New instance of input with data copied from current instance</returns>
      public SelectionInput Clone()
      {
         // Prefers a parameterless constructor, otherwise calls the SelectionSet one with null, so
         // the clone has no owner.
         ConstructorInfo infos = this.GetType().GetConstructor(Type.EmptyTypes);
         SelectionInput clone;
         if (infos != null)
            clone = (SelectionInput)infos.Invoke(null);
         else
            clone = (SelectionInput)this.GetType().GetConstructor(new Type[] { typeof(SelectionSet) }).Invoke(new object[] { null });
         // Copies array slots only; values stay shared, and fields held outside m_Data, such as
         // the water temperatures, are not copied.
         for (int i = 0; i < m_Data.Length; i++) clone.m_Data[i] = m_Data[i];
         return clone;
      } // Clone
   } // SelectionInput
} // madam.selection
