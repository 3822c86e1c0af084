/*
 * Where a function point came from. User is 0, so it is the default.
 */
using core.res;

namespace madam.selection
{
    public enum FunctionPointSource
    {
        User,
        Selection,
        MaxEfficiency,
    }
}
