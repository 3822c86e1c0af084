/*
 * Tells a user point from a working point. UserPoint is 0, so it is the default.
 */
namespace madam.selection
{
    public enum FunctionPointType
    {
        UserPoint,
        WorkingPoint
    }
}
