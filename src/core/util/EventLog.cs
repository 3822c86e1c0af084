namespace core.util
{
	using System;

	/// <summary>
	/// Базовый класс для системных журналов.
	/// </summary>
	public abstract class EventLog
	{
		/// <summary>
		/// Запись информации в системный журнал.
		/// </summary>
		/// <param name="message">Текст записи.</param>
		/// <param name="logName">Имя журнала.</param>
		public abstract void Log(string message, string logName);

		/// <summary>
		/// Очистка журнала.
		/// </summary>
		/// <param name="logName">Имя журнала.</param>
		public abstract void ClearLog(string logName);

		/// <summary>
		/// Запись информации в журнал.
		/// </summary>
		/// <param name="message">Текст записи.</param>
		public virtual void Log(string message)
		{
			Log(message, String.Empty);
		}

		/// <summary>
		/// Запись информации об исключении в журнал.
		/// </summary>
		/// <param name="e">Исключение.</param>
		public virtual void Log(Exception e)
		{
			Log(e, String.Empty);
		}

		/// <summary>
		/// Запись информации об исключении в журнал.
		/// </summary>
		/// <param name="e">Исключение.</param>
		/// <param name="logName">Имя журнала.</param>
		public virtual void Log(Exception e, string logName)
		{
			Log(GetExceptionInfo(e, 0), logName);
		}

		/// <summary>
		/// Получение информации об исключении.
		/// </summary>
		/// <param name="e">Исключение.</param>
		/// <param name="level">Уровень вложенности исключения.</param>
		/// <returns>Информация об исключении.</returns>
		protected string GetExceptionInfo(Exception e, int level)
		{
			// One tab per nesting level. For example, level 2 gives two tabs, so the second inner
			// exception is indented twice.
			string levelStr = "";
			
			for(int i = 0; i < level; ++i)
				levelStr += "\t";

			// Each appended part starts on a new line indented to this exception's nesting depth.
			SeparatedStringBuilder builder = new SeparatedStringBuilder("\n" + levelStr, true, false);

			builder.Append("Exception type: " + e.GetType());

			string message = e.Message;
			SIException siException = null;
			if(e is SIException)
			{
				siException = e as SIException;
				// SIException's Message property hides Exception.Message with a resource text, so
				// it is read here through the SIException reference to get that text rather than
				// the base string.
				message = siException.Message.ToString();
			}

			builder.Append("Message: " + message);

			if(siException != null && siException.TraceData != string.Empty)
				builder.Append("Trace:\n" + siException.TraceData);

			builder.Append("Stack:");
			if(e.StackTrace != null)
				builder.Append(e.StackTrace.Replace("\n", "\n" + levelStr));

			if(e.InnerException != null)
			{
				builder.Append("Inner exception:");
				// Recursion continues down the InnerException chain, with each level indented one
				// tab deeper.
				builder.Append(GetExceptionInfo(e.InnerException, level + 1));
			}

			// The builder indents only the lines after the first, so the first line gets its
			// indent here.
			return levelStr + builder;
		}
	}
}
