using System;
using System.Runtime.CompilerServices;

namespace core.system
{
	/// <summary>
	/// Runs the static constructors of the classes marked with RequiresInitialization.
	/// </summary>
	public class TypeInitializer
	{
		private TypeInitializer()
		{
		}

		/// <summary>
		/// Initializes every marked class of the assembly that defines the type of the given
		/// object. A static constructor runs once per process, so calling this again does nothing.
		/// </summary>
		public static void Initialize(object owner)
		{
			foreach (Type type in owner.GetType().Assembly.GetTypes())
			{
				if (type.IsDefined(typeof(RequiresInitializationAttribute), false))
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			}
		}
	}
}
