using System;
using System.Collections.Generic;

namespace core
{
	/// <summary>
	/// Used by business classes for notifing that a warning situation ocured
	/// </summary>
	public class SIWarning : SIException
	{
		/// <summary>
		/// Creates a SIWarning with default message
		/// </summary>
		public SIWarning()
		{ }
		/// <summary>
		/// Creates a new SIWarning with specified errorcode
		/// </summary>
		/// <param name="errorCode">errorcode for exception</param>
		public SIWarning(EErrorCode errorCode)
			: base(errorCode)
		{ }
		/// <summary>
		/// Creates a new SIWarning with specified errorcode and message
		/// </summary>
		/// <param name="errorCode">error code for exception</param>
		/// <param name="msg">message</param>
		public SIWarning(EErrorCode errorCode, res.IGUIText msg)
			: base(errorCode, msg)
		{ }

		/// <summary>
		/// Creates a SIWarning with required message.
		/// </summary>
		/// <param name="msg">Class that implement IGUIText interface</param>
		public SIWarning(res.IGUIText msg)
			: base(msg)
		{ }

		/// <summary>
		/// Creates a new warning exception with message and marked fields
		/// </summary>
		/// <param name="msg">warning message</param>
		/// <param name="markedFields">list with fields marked</param>
		public SIWarning(res.IGUIText msg, List<string> markedFields)
			: base(msg)
		{
			// A null list throws ArgumentNullException from AddRange before the warning is usable.
			m_MarkedFields.AddRange(markedFields);
		}

		/// <summary>
		/// Creates a new warning exception with message and marked fields
		/// </summary>
		/// <param name="message">warning message</param>
		/// <param name="markedFields">list with fields marked</param>
		public SIWarning(res.IGUIText message, params string[] markedFields)
			: base(message)
		{
			// Calling with no field names gives an empty array, so nothing is marked and Process
			// will not throw.
			m_MarkedFields.AddRange(markedFields);
		}

		/// <summary>
		/// Adds passed filedname to collection of marked fields for SIWarning Exception.
		/// </summary>
		/// <param name="fields">The fields to be added.</param>
		public void MarkField(params string[] fields)
		{
			// Duplicates are kept as given; marking the same field twice lists it twice.
			m_MarkedFields.AddRange(fields);	
		}
		/// <summary>
		/// Adds passed filedname to collection of marked fields for SIWarning Exception.
		/// </summary>
		/// <param name="fields">The fields to be added.</param>
		public void MarkField(List<string> fields)
		{
			m_MarkedFields.AddRange(fields);
		}
		/// <summary>
		/// List of marked fields
		/// </summary>
		public List<string> MarkedFields { get { return m_MarkedFields; } }
		/// <summary>
		/// The list is created per instance and only grows; nothing here removes entries, so fields
		/// marked before a Process call remain afterwards.
		/// </summary>
		protected List<string> m_MarkedFields = new List<string>();

		/// <summary>
		/// Check if any fields have been marked. Throws the exception if so.
		/// </summary>
		/// <exception cref="SIWarning"> Thrown when any field has been marked
		/// </exception>
        public void Process()
        {
            // With no marked fields this returns normally and the message set at construction is
            // kept.
            if (m_MarkedFields.Count > 0)
            {
                // The constructor message is replaced by the generic input error text before
                // throwing, so a caller's own message is lost once fields are marked.
                this.m_Message = new core.res.GUIResourceString("generic.error.input");
                // Throwing this same instance lets the caller catch it with MarkedFields intact,
                // but the stack trace is reset to this point.
                throw this;
            }
        }

        /// <summary>
        /// Check if any fields have been marked. Throws the exception with message from resource if so.
        /// </summary>
        /// <exception cref="SIWarning"> Thrown when any feild has been marked
        /// </exception>
        public void Process(core.res.IGUIText resource)
        {
            if (m_MarkedFields.Count > 0)
            {
                // The resource is assigned only when throwing, so on an empty list the original
                // message stays unchanged.
                this.m_Message = resource;
                throw this;
            }
        }	

		/// <summary>
		/// Raises exception with message required defined in IGUIText interfaced object
		/// </summary>
		/// <param name="resString">object that implemetns IGUIText interface</param>
		public static void Raise(res.IGUIText resString)
		{
			// This method never returns normally; code after a call to it is unreachable.
			throw new SIWarning(resString);
		}

		/// <summary>
		/// Raises a warning exception with error code and message
		/// </summary>
		/// <param name="errorCode">error code</param>
		/// <param name="resString">text resource interface with message</param>
		public static void Raise(EErrorCode errorCode, res.IGUIText resString)
		{ 
			throw new SIWarning(errorCode, resString);
		}
		/// <summary>
		/// Creates a new SIWarning with specified message and inner exception
		/// </summary>
		/// <param name="resString">message for SIWarning</param>
		/// <param name="innerException">exception caused this</param>
		public SIWarning(res.IGUIText resString, Exception innerException)
			: base(resString, innerException)
		{ }
	}
}
