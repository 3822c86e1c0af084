/*
 * Enumerations for function boundaries (min or max), acoustic band width and acoustic weighting
 * filter.
 */
namespace madam.db.table
{
    public enum FunctionBoundary
    {
        Min,
        Max,
    }
    public enum AcousticBands
    {
        OneThird,
        Octave
    }
    public enum AcousticFilter
    {
        None,
        A,
        C
    }
}
