using System;

namespace core.system
{
	/// <summary>
	/// Checks for programming errors: a condition that must hold whatever the user does.
	/// </summary>
	public class Assertion
	{
		private Assertion()
		{
		}

		public static void Assert(bool condition)
		{
			Assert(condition, "Assertion failed");
		}

		/// <summary>
		/// Throws an SISystemException with the message when the condition is false.
		/// </summary>
		public static void Assert(bool condition, string message)
		{
			if (!condition)
				SISystemException.Raise(new InvalidOperationException(message));
		}
	}
}
