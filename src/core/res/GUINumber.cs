/*
 * Wraps a double as GUI text that is never empty, formatted by StringFormat.FormatDoubleTrimmed
 * with the resolver's NumberFormatInfo; ToString resolves it through TextResolver.Default.
 */
using System.Globalization;
using core.util;

namespace core.res
{
	public class GUINumber : IGUIText
	{
    protected double m_Number;

		public GUINumber(double number)
		{
      m_Number = number;
		}

    public string GetString(IGUITextResolver resolver) {
      return StringFormat.FormatDoubleTrimmed(resolver.NumberFormatInfo, m_Number);
    }

    public bool IsEmpty { get {
      return false; } }

    public override string ToString() {
      return TextResolver.Default.Str(this);
    }

  }
}
