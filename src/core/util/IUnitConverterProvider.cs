/*
 * Exposes an SIUnitConverter instance through a single read-only property.
 */
namespace core.util
{
    public interface IUnitConverterProvider
    {
        SIUnitConverter UnitConverter { get; }
    }
}
