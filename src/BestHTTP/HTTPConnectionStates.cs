/*
 * Lists the states an HTTP connection can be in, from Initial through waiting states to Free and
 * Closed.
 */
namespace BestHTTP
{
    internal enum HTTPConnectionStates
    {
        Initial,
        Processing,
        Redirected, 
        Upgraded, 
        WaitForProtocolShutdown,
        WaitForRecycle,
        Free,
        Closed
    }
}
