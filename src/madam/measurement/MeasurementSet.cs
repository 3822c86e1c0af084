/*
 * Chooses between measurement type and device type. The values are implicit, 0 and 1.
 */
namespace madam.measurement
{
    public enum MeasurementSet
    {
        MeasurementType,
        DeviceType
    }
}
