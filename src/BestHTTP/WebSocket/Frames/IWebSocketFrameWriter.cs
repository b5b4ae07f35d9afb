/*
 * Contract for a WebSocket frame that reports its frame type and gives its bytes through Get.
 */
namespace BestHTTP.WebSocket.Frames
{
    public interface IWebSocketFrameWriter
    {
        WebSocketFrameTypes Type { get; }

        byte[] Get();
    }
}
