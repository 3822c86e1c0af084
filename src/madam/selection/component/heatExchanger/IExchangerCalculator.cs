/*
 * Calculates an exchanger item from the input and writes its results into the supplied output.
 */
namespace madam.selection.component.heatExchanger
{
    public interface IExchangerCalculator
    {
        ComponentCalculationResult Calculate(int itemId, IExchangerInput input, IExchangerOutput output);
    }
}
