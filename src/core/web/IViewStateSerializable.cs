/*
 * Lets an object return an array of values for storing in view state.
 */
namespace core.web
{
    public interface IViewStateSerializable
    {
        object[] GetSerializationData();
    }
}
