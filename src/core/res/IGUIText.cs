/*
 * A piece of GUI text that renders itself through a resolver and reports whether it is empty.
 */
namespace core.res
{
    public interface IGUIText
    {
        string GetString(IGUITextResolver resolver);

        bool IsEmpty { get; }

    }
}
