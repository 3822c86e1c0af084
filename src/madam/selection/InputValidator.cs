/*
 * Checks an input value against one rule, fixed by the constructor used: an inclusive number
 * range, a single comparison with a number, or a regular expression. m_Data holds that rule's
 * values in the shape the rule needs.
 */
using System.Text.RegularExpressions;

namespace madam.selection
{
	public class InputValidator
	{
    public enum NumberRelation { Less, LessEqual, GreaterEqual, Greater }
    protected enum ValidationType { SingleNumber, NumberRange, Regex }

    protected object m_Data;
    protected ValidationType m_Type;
		
		public InputValidator(double from, double to)
		{
      m_Type = ValidationType.NumberRange;
      m_Data = new double[] {from, to}; 
		}

    public InputValidator(double number, NumberRelation relation) {
      m_Type = ValidationType.SingleNumber;
      m_Data = new object[] { number, relation };
    }

    public InputValidator(string regex) {
      m_Type = ValidationType.Regex;
      m_Data = new Regex(regex);
    }

    public bool Validate(object val)
    {
      // Null never passes. Strings pass only a regex rule, and boxed int or double values only a
      // numeric rule. Any other type, such as float or decimal, fails.
      if (val == null) return false;
      else if (val is string) {
        return m_Type == ValidationType.Regex ? (m_Data as Regex).IsMatch(val as string) : false; 
      }
      else if(val is int || val is double) {
        double num = val is double ? (double)val : (int)val;
        if (m_Type == ValidationType.NumberRange) {
          double from = (m_Data as double[])[0];
          double to = (m_Data as double[])[1];

          // Both ends count: InputValidator(0, 10) accepts 0 and 10 but not 10.5.
          return num >= from && num <= to;
        } else if (m_Type == ValidationType.SingleNumber) {
          double compNumber = (double)(m_Data as object[])[0];
          NumberRelation relation = (NumberRelation)(m_Data as object[])[1];
          switch (relation) {
            case NumberRelation.Greater:
              return num > compNumber;
            case NumberRelation.GreaterEqual:
              return num >= compNumber;
            case NumberRelation.LessEqual:
              return num <= compNumber;
            case NumberRelation.Less:
              return num < compNumber;
            default:
              return false;
          }
        }
        else return false;
      } 
      return false;
    }
	}
}
