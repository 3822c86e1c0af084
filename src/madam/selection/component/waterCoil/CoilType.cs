/*
 * Coil roles, where Heater is 0 and is therefore the default value.
 */
namespace madam.selection.component.waterCoil
{
    public enum CoilType
    {
        Heater,
        Cooler,
        Evaporator,
        Condenser
    }
}
