/*
 * Both enums number their members implicitly, so Step and FixedFlow are the default value 0.
 */
namespace madam.selection
{
    public enum CalculationMode
    {
        Step,
        Stepless,
        Maxstep,
        Undefined
    }
    public enum CalculationMethod
    {
        FixedFlow,
        SystemLine
    }
}
