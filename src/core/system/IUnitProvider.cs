/*
 * Returns the list of units available for one language id.
 */
using System.Collections.Generic;

namespace core.system
{
    public interface IUnitProvider
    {
        List<IUnit> Get(int languageId);
    }


}
