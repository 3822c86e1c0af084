/*
 * Calculates a filter item at a given airflow, returning a result plus a FilterOutput.
 */
namespace madam.selection.component.filter
{
    public interface IFilter
    {
        ComponentCalculationResult Calculate(int itemId, double airFlow, out FilterOutput output);
    }
}
