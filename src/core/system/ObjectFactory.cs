using System;

namespace core.system
{
	/// <summary>
	/// Creates objects by their type, so that a caller names the type it needs rather than calling
	/// its constructor.
	/// </summary>
	public class ObjectFactory
	{
		private ObjectFactory()
		{
		}

		/// <summary>
		/// Creates an instance of the type through its parameterless constructor, which may be
		/// non-public.
		/// </summary>
		public static object Construct(Type type)
		{
			return Activator.CreateInstance(type, true);
		}
	}
}
