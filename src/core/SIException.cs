using System;
using core.res;

namespace core
{
	/// <summary>
	/// Класс внутреннего исключения.
	/// </summary>
	public class SIException : Exception
	{
		protected EErrorCode m_eCode;
		protected IGUIText m_Message = GUIResourceString.Empty;
		protected string m_TraceData = String.Empty;

		/// <summary>
		/// Returns only the message text, with no type or stack. Use EventLog's GetExceptionInfo
		/// for full details.
		/// </summary>
		public override string ToString()
		{
			return Message.ToString();
		}

		/// <summary>
		/// Коды ошибок.
		/// </summary>
		public enum EErrorCode
		{
			/// <summary>
			/// Ошибка без кода.
			/// </summary>
			EC_NONE,
			/// <summary>
			/// Ошибка потому, что сущность не найдена.
			/// </summary>
			EC_NOT_FOUND,
			/// <summary>
			/// Ошибка потому, что найдено больше одной сущности.
			/// </summary>
			EC_FOUND_MORE,
			/// <summary>
			/// Ошибка потому, что сушность недоступна текущему контексту.
			/// </summary>
			EC_NOPERM,
			/// <summary>
			/// Ошибка потому, что у сущности есть зависимости и она не может быть удалена.
			/// </summary>
			EC_DEPENDENT,
			/// <summary>
			/// Ошибка потому, что сущность заблокирована.
			/// </summary>
			/// <remarks>
			/// в момент запроса сущности находится в блокированном состоянии.
			/// </remarks>
			EC_SYS_LOCKED
		}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		public SIException()
		{
			m_eCode = EErrorCode.EC_NONE;
		}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		/// <param name="resString">Сообщение о причине исключения.</param>
		public SIException(IGUIText resString)
			: base(TextResolver.Default.Str(resString))
		{
			m_Message = resString;
			m_eCode = EErrorCode.EC_NONE;
		}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		/// <param name="resString">Сообщение о причине исключения.</param>
		/// <param name="innerException">Вложенное исключение.</param>
		public SIException(IGUIText resString, System.Exception innerException)
			: base(TextResolver.Default.Str(resString), innerException)
		{
			m_Message = resString;
			m_eCode = EErrorCode.EC_NONE;
		}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		/// <param name="code">Код причины исключения.</param>
		public SIException(EErrorCode code)
		{
			// When constructed only with a code, m_Message stays GUIResourceString.Empty and the
			// base class uses its default message.
			m_eCode = code;
		}

		/// <summary>
		/// Конструктор исключения.
		/// </summary>
		/// <param name="code">Код причины исключения.</param>
		/// <param name="resString">Сообщение о причине исключения.</param>
		public SIException(EErrorCode code, IGUIText resString)
			: base(TextResolver.Default.Str(resString))
		{
			m_Message = resString;
			m_eCode = code;
		}

		/// <summary>
		/// Код причины исключения.
		/// </summary>
		public EErrorCode Code
		{
			get
			{
				return m_eCode;
			}
		}

		/// <summary>
		/// This hides Exception.Message and has a different type. Code that holds the object as
		/// Exception sees the string that was passed to the base constructor instead.
		/// </summary>
		public virtual IGUIText Message
		{
			get { return m_Message; }
			set { m_Message = value; }
		}

		public virtual string TraceData
		{
			get { return m_TraceData; }
			set { m_TraceData = value; }
		}

		/// <summary>
		/// Метод возвращает Истину, если объект не найден.
		/// </summary>
		/// <returns>Истинна, если код ошибки указывает на то что объект не был найден.</returns>
		public bool IsNotFound()
		{
			return (Code == EErrorCode.EC_NOT_FOUND);
		}

		/// <summary>
		/// Бросание исключения.
		/// </summary>
		public void Raise()
		{
			// Throwing this instance replaces its stack trace with the trace from this throw
			// point.
			throw(this);
		}

		/// <summary>
		/// Бросание исключения.
		/// </summary>
		/// <param name="resString">Причина исключения.</param>
		public static void Raise(IGUIText resString)
		{
			throw( new SIException(resString));
		}


		/// <summary>
		/// Бросание исключения.
		/// </summary>
		/// <param name="code">Причина исключения.</param>
		public static void Raise(EErrorCode code)
		{
			throw( new SIException(code));
		}

		/// <summary>
		/// Бросание исключения.
		/// </summary>
		/// <param name="code">Причина исключения.</param>
		/// <param name="resString">Причина исключения.</param>
		public static void Raise(EErrorCode code, IGUIText resString)
		{
			throw(new SIException(code, resString));
		}

		/// <summary>
		/// Raises exception of class SIException with supplied exception as innerexception
		/// </summary>
		/// <param name="msg">Message</param>
		/// <param name="innerException">InnerException (not null)</param>
		public static void Raise(IGUIText msg, Exception innerException)
		{
			// innerException is kept as InnerException, so EventLog reports it as a nested entry.
			throw new SIException(msg, innerException);
		}
	}
}
