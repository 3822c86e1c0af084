using System;

namespace core
{
	/// <summary>
	/// Used by business classes for raising real exception that should be logged somewhere
	/// </summary>
	public class SISystemException : SIException
	{
		/// <summary>
		/// Creates a new SISystemException with spcified message
		/// </summary>
		/// <param name="msg">Message for exception</param>
		public SISystemException(res.IGUIText msg)
			:base(msg)
		{ }

		/// <summary>
		/// Creates a new SISystemException with specified message and inner exception
		/// </summary>
		/// <param name="msg">Message for exception</param>
		/// <param name="innerException">Exception that caused this</param>
		public SISystemException(res.IGUIText msg, Exception innerException)
			: base (msg, innerException)
		{ }

		/// <summary>
		/// Creates a new SISystemException with default message and inner exception
		/// </summary>
		/// <param name="innerException">Exception that caused this</param>
		public SISystemException(Exception innerException)
			: base(m_DefaultMsg, innerException)
		{
			

		}
		/// <summary>
		/// This one shared instance is the message for every system exception built from an inner
		/// exception alone.
		/// </summary>
		protected static res.GUIString m_DefaultMsg = new res.GUIString("System error occured"); 

		/// <summary>
		/// Raises a SISystemException with spcified message
		/// </summary>
		/// <param name="resString">Message for exception</param>
		public static void Raise(res.IGUIText resString)
		{
			// This method always throws; callers may use it in place of a throw statement.
			throw new SISystemException(resString);
		}

		/// <summary>
		/// Raises a SISystemException with specified message and inner exception
		/// </summary>
		/// <param name="msg">Message for exception</param>
		/// <param name="innerException">Exception that caused this</param>
		public static void Raise(res.IGUIText msg, Exception innerException)
		{
			throw new SISystemException(msg,innerException); 
		}

		/// <summary>
		/// Raises a SISystemException with default message and inner exception
		/// </summary>
		/// <param name="innerException">Exception that caused this</param>
		public static void Raise(Exception innerException)
		{
			// This matches the single-argument constructor, which also uses the default message.
			throw new SISystemException(m_DefaultMsg,innerException); 
		}

    }
}
