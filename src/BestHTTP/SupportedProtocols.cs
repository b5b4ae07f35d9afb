/*
 * Tells whether a connection carries plain HTTP or the WebSocket protocol.
 */
namespace BestHTTP
{
    internal enum SupportedProtocols
    {
        HTTP,
        WebSocket
    }
}
