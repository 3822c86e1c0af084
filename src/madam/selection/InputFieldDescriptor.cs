/*
 * Describes one input field: the expected Type, whether a null value is allowed, an optional
 * InputValidator and a free-form attribute collection.
 */
using System;
using System.Collections.Specialized;

namespace madam.selection
{
	public class InputFieldDescriptor
	{
    public readonly Type Type;
    public readonly bool Nullable;
    public readonly InputValidator Validator;
    public readonly NameValueCollection Attributes = new NameValueCollection();

    public InputFieldDescriptor(Type type, bool nullable, InputValidator validator)
    {
      Type = type;
      Nullable = nullable;
      Validator = validator;
    }

    /// <summary>
    /// Constructors that omit an argument treat the field as nullable and give it no validator.
    /// </summary>
    public InputFieldDescriptor(Type type, bool nullable) : this(type, nullable, null) {}
    public InputFieldDescriptor(Type type, InputValidator validator) : this(type, true, validator){}
    public InputFieldDescriptor(Type type) : this(type, true, null) {}
  }
}
