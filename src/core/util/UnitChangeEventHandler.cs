/*
 * Callback signature for handlers that receive a UnitChangeEventArgs.
 */
namespace core.util
{
    public delegate void UnitChangeEventHandler(UnitChangeEventArgs args);
}
