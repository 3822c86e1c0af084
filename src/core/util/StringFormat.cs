/*
 * Static helpers that turn dates and doubles into display text and back. Dates use fixed
 * day-month-year or year-month-day patterns with '-' separators. Doubles are shown either at a
 * fixed precision or at a precision derived from their magnitude. Each display formatter has
 * overloads that take the number format from an IGUITextResolver and forward to the
 * NumberFormatInfo version. Every double formatter turns NaN or infinity into "-". The parsers
 * accept either ',' or '.' as the decimal mark.
 */
namespace core.util {
	using System;
	using System.Globalization;
	using core.res;

	public class StringFormat {

		public static string FormatDate(DateTime dateTime) {
			return dateTime.ToString("dd-MM-yyyy");
		}

		public static string FormatDateShort(DateTime dateTime) {
			return dateTime.ToString("dd-MM-yy");
		}

		/// <summary>
		/// Only the invariant pattern string is passed, so the current culture still formats the
		/// value and supplies the time separator that replaces ':'.
		/// </summary>
		public static string FormatTime(DateTime dateTime) {
			return dateTime.ToString(DateTimeFormatInfo.InvariantInfo.ShortTimePattern);
		}

		public static string FormatDateTime(DateTime dateTime) {
			return FormatDate(dateTime) + " " + FormatTime(dateTime);
		}

		/// <summary>
		/// A fresh DateTimeFormatInfo with '-' as the date separator makes day-month-year text
		/// parse. Text that does not parse throws a FormatException.
		/// </summary>
		public static DateTime ParseDate(string text) {
			var fi = new DateTimeFormatInfo();
			fi.DateSeparator = "-";
			fi.ShortDatePattern = "dd-MM-yyyy";
			return DateTime.Parse(text, fi);
		}

		/// <summary>
		/// Every exception from parsing, null text included, is caught; the method then returns
		/// false and sets date to DateTime.MinValue.
		/// </summary>
		public static bool TryParseDate(string text, out DateTime date) {
			var fi = new DateTimeFormatInfo();
			fi.DateSeparator = "-";
			fi.ShortDatePattern = "dd-MM-yyyy";
			try {
				date = DateTime.Parse(text, fi);
				return true;
			}catch {
				date = DateTime.MinValue;
				return false;
			}
		}

		public static DateTime ParseDateYMD(string text) {
			var fi = new DateTimeFormatInfo();
			fi.DateSeparator = "-";
			fi.ShortDatePattern = "yyyy-MM-dd";
			return DateTime.Parse(text, fi);
		}

		public static bool TryParseDateYMD(string text, out DateTime date) {
			var fi = new DateTimeFormatInfo();
			fi.DateSeparator = "-";
			fi.ShortDatePattern = "yyyy-MM-dd";
			try {
				date = DateTime.Parse(text, fi);
				return true;
			}catch {
				date = DateTime.MinValue;
				return false;
			}
		}

		// fixed number precision
		public static string FormatDouble(IGUITextResolver resolver, double number, int precision) {
			return FormatDouble(resolver.NumberFormatInfo, number, precision, false);
		}
		public static string FormatDouble(IGUITextResolver resolver, double number, int precision, bool withSeparator) {
			return FormatDouble(resolver.NumberFormatInfo, number, precision, withSeparator);
		}
		public static string FormatDouble(NumberFormatInfo formatInfo, double number, int precision) {
			return FormatDouble(formatInfo, number, precision, false);
		}
		/// <summary>
		/// Zero uses the standard "F" format, so precision 2 gives "0.00". Other values are rounded
		/// with Math.Round, which rounds halves to even, and then formatted with a custom pattern.
		/// With the invariant format, 1234.5678 at precision 2 with separator uses "#,0.00" and
		/// gives "1,234.57". Precision 0 gives the pattern "0.", which prints no decimal point.
		/// </summary>
		public static string FormatDouble(NumberFormatInfo formatInfo, double number, int precision, bool withSeparator) {
			if(Double.IsNaN(number) || Double.IsInfinity(number)) {
				return "-";
			} else if(number == 0) {
				return number.ToString("F"+precision, formatInfo);
			}
			double rounded = Math.Round(number, precision);
			return rounded.ToString((withSeparator ? "#," : "") + "0." + "".PadRight(precision, '0'), formatInfo);
		}

		// general format
		public static string FormatDoubleSci(IGUITextResolver resolver, double number) {
			return FormatDoubleSci(resolver.NumberFormatInfo, number);
		}
		public static string FormatDoubleSci(NumberFormatInfo formatInfo, double number) {
			if(Double.IsNaN(number) || Double.IsInfinity(number)) {
				return "-";
			}
			return number.ToString("G", formatInfo);
		}

		// dynamic number precision
		public static string FormatDouble(IGUITextResolver resolver, double number) {
			return FormatDouble(resolver.NumberFormatInfo, number, false);
		}
		public static string FormatDouble(IGUITextResolver resolver, double number, bool withSeparator) {
			return FormatDouble(resolver.NumberFormatInfo, number, withSeparator);
		}
		public static string FormatDouble(NumberFormatInfo formatInfo, double number) {
			return FormatDouble(formatInfo, number, false);
		}
		/// <summary>
		/// Precision is two minus the floor of log10|x|, never below zero, so about three
		/// significant digits appear for values under 100. For example, 5 gives precision 2 and
		/// "5.00", 0.0123 gives 4 and "0.0123", and 1234 gives 0 and "1234". "N" adds group
		/// separators, while "F" does not.
		/// </summary>
		public static string FormatDouble(NumberFormatInfo formatInfo, double number, bool withSeparator) {
			if(Double.IsNaN(number) || Double.IsInfinity(number)) {
				return "-";
			}
			int precision = number == 0 ? 0 : Math.Max(0, -(int)Math.Floor(Math.Log10(Math.Abs(number))) + 2);
			return number.ToString((withSeparator ? "N" : "F") + precision, formatInfo);
		}

		// variants
		public static double ParseDouble(string value) {
			// The comma becomes a dot before an invariant parse, so "1,5" gives 1.5. Text that
			// also has thousands separators, such as "1,234.5", turns into "1.234.5" and throws.
			value = value.Replace(",", ".");
			return Double.Parse(value, CultureInfo.InvariantCulture);
		}
		public static bool TryParseDouble(string value, out double result) {
			// Null returns false with a result of 0 instead of reaching Replace.
			if(value == null) {
				result = 0;
				return false;
			}
			value = value.Replace(",", ".");
			return Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
		}
		public static double TryParseDouble(string value) {
			value = value.Replace(",", ".");
			double result;
			// Failure is reported as NaN rather than by exception, so callers must test with
			// Double.IsNaN.
			if(!Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) result = Double.NaN;
			return result;
		}
		/// <summary>
		/// Parses with the current culture. Any failure, including overflow such as "3000000000",
		/// returns 0, the same value that "0" gives.
		/// </summary>
		public static int TryParseInt(string value) {
			try {
				return Int32.Parse(value);
			}catch {
				return 0;
			}
		}
		public static bool TryParseInt(string value, out int result) {
			try {
				result =Int32.Parse(value);
				return true;
			}catch {
				result = 0;
				return false;
			}	
		}
		/// <summary>
		/// On failure the caller's default replaces the 0 that the two-argument overload stores.
		/// </summary>
		public static bool TryParseInt(string value, out int result, int defaultValue) {
			if(TryParseInt(value, out result)) {
				return true;
			}
			result = defaultValue;
			return false;	
		}

		// dynamic number precision without trailing zero
		public static string FormatDoubleTrimmed(IGUITextResolver resolver, double number) {
			return FormatDoubleTrimmed(resolver.NumberFormatInfo, number, false);
		}
		public static string FormatDoubleTrimmed(IGUITextResolver resolver, double number, bool withSeparator) {
			return FormatDoubleTrimmed(resolver.NumberFormatInfo, number, withSeparator);
		}
		public static string FormatDoubleTrimmed(NumberFormatInfo formatInfo, double number) {
			return FormatDoubleTrimmed(formatInfo, number, false);
		}
		public static string FormatDoubleTrimmed(NumberFormatInfo formatInfo, double number, bool withSeparator) {
			if(Double.IsNaN(number) || Double.IsInfinity(number)) {
				return "-";
			}
			int precision = number == 0 ? 0 : Math.Max(0, -(int)Math.Floor(Math.Log10(Math.Abs(number))) + 2);
			// Uses the same precision as FormatDouble, but '#' placeholders drop trailing zeros,
			// so 5 gives "5" and 2.5 gives "2.5".
			return number.ToString((withSeparator ? "#," : "") + "0." + "".PadRight(precision, '#'), formatInfo);
		}

		// dynamic number precision without trailing zero for a double stored as string
		public static string FormatStringDouble(IGUITextResolver resolver, string number) {
			return FormatStringDouble(resolver.NumberFormatInfo, number);
		}
		public static string FormatStringDouble(NumberFormatInfo format, string number) {
			double parsed;
			// Text that does not parse, null included, is returned unchanged.
			if(TryParseDouble(number, out parsed)) return FormatDoubleTrimmed(format, parsed);
			return number;
		}
	}
}
