/*
 * Computes a casing item's pressure drop at an airflow, returned through an out parameter along
 * with a result.
 */
namespace madam.selection.component.casing
{
    public interface ICasing
    {
        ComponentCalculationResult Calculate(int itemId, double airFlow, out double pressureDrop);
    }
}
