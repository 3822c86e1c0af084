/*
 * Event signature for handlers that receive the sender and a FieldModifiedEventArgs.
 */
namespace madam.selection
{
    public delegate void FieldModifiedEventHandler(object sender, FieldModifiedEventArgs e);
}
