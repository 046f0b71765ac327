// Stand-in for NetOffice (not served here): the event raised when a document is disposed.
namespace NetOffice
{
    public delegate void OnDisposeEventHandler(OnDisposeEventArgs eventArgs);

    public class OnDisposeEventArgs
    {
    }
}
