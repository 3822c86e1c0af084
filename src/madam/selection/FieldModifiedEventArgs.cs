/*
 * Event data giving the index of a modified field and its new value, both fixed when the object is
 * created.
 */
namespace madam.selection
{
  using System;

  public class FieldModifiedEventArgs : EventArgs
	{
    public readonly int Index;
    public readonly object Value;

    public FieldModifiedEventArgs(int index, object value)
    {
      Index = index;
      Value = value;
    }
	}
}
