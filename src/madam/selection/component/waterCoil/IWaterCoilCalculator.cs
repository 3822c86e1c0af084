/*
 * Calculates one version of a coil item from input into output. With no access modifier, the
 * interface is internal to its assembly.
 */
namespace madam.selection.component.waterCoil
{
    interface IWaterCoilCalculator
    {
        ComponentCalculationResult Calculate(int itemId, int versionId, ICoilInput input, ICoilOutput output);
    }
}
